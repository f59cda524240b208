/*
 * Builds the lesson, trial, exemplar, generalization-type, note and behavior requests of the
 * service, each stamped with the user's token, and hands them to Call, which picks the client,
 * counts the request and turns any failure into a default answer. Reads go out as GET and saves as
 * POST, except GetPatientLessons, which posts.
 */
using System;
using System.Collections.Generic;
using CARD.Core.Model;
using CARD.Skillsbook.ApiModel;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core
{
    // Lessons, trials, exemplars, generalization types, lesson and mand notes, behaviors.
    public static partial class ServiceProxy
    {
        /// <summary>
        /// The patient's lessons with what the data sheets need, and the trials of the patient's
        /// appointments before endDate.
        /// </summary>
        public static PatientLessonInfo GetPatientLessons(UserContext userContext, int patientID, DateTime endDate, int? employeeID)
        {
            // EndDate goes as second-precision text with no zone; employeeID is passed through as
            // given, null included.
            return Call(c => c.Post(new GetPatientLessons { Token = userContext.Token, PatientID = patientID, EndDate = Text(endDate), EmployeeID = employeeID }));
        }

        /// <summary>
        /// The patient's mastery criteria: per data sheet, and per activity where one has its own.
        /// </summary>
        public static List<MasteryCriteria> GetMasteryCriteria(UserContext userContext, int patientID)
        {
            return Call(c => c.Get(new GetMasteryCriteria { Token = userContext.Token, PatientID = patientID }));
        }

        /// <summary>
        /// False both when the service answered false and when the call failed, so a false result
        /// does not tell the caller whether the trials reached the service.
        /// </summary>
        public static bool SaveTrials(UserContext userContext, List<Trial> trials, List<TrialSetNote> trialSetNotes)
        {
            return Call(c => c.Post(new SaveTrials { Token = userContext.Token, Trials = trials, TrialSetNotes = trialSetNotes }));
        }

        /// <summary>
        /// Carries the same trials and set notes as SaveTrials, under its own request type.
        /// </summary>
        public static bool SaveNetSdTrials(UserContext userContext, List<Trial> trials, List<TrialSetNote> trialSetNotes)
        {
            return Call(c => c.Post(new SaveNetSdTrials { Token = userContext.Token, Trials = trials, TrialSetNotes = trialSetNotes }));
        }

        /// <summary>
        /// The answer's Value is the new exemplar's ID.
        /// </summary>
        public static IntReturn SaveExemplar(UserContext userContext, Exemplar exemplar, int patientID, DateTime created, WorksheetType worksheetType)
        {
            // Null when the call failed, so check it before reading Value; created goes as
            // second-precision text with no zone.
            return Call(c => c.Post(new SaveExemplar { Token = userContext.Token, Exemplar = exemplar, PatientID = patientID, Created = Text(created), WorksheetType = worksheetType }));
        }

        public static IntReturn SaveGeneralizationType(UserContext userContext, GeneralizationType generalizationType)
        {
            return Call(c => c.Post(new SaveGeneralizationType { Token = userContext.Token, GeneralizationType = generalizationType }));
        }

        /// <summary>
        /// Null when the call fails, so an empty list means the service answered with no notes.
        /// </summary>
        public static List<LessonNote> GetLessonNotes(UserContext userContext, int patientID, int lessonID)
        {
            return Call(c => c.Get(new GetLessonNotes { Token = userContext.Token, PatientID = patientID, LessonID = lessonID }));
        }

        public static IntReturn SaveSkillNote(UserContext userContext, SkillNote note)
        {
            return Call(c => c.Post(new SaveSkillNote { Token = userContext.Token, Note = note }));
        }

        public static BehaviorLookups GetBehaviorLookups(UserContext userContext)
        {
            return Call(c => c.Get(new GetBehaviorLookups { Token = userContext.Token }));
        }

        public static IntReturn SaveBehavior(UserContext userContext, PatientBehavior behavior)
        {
            return Call(c => c.Post(new SaveBehavior { Token = userContext.Token, PatientBehavior = behavior }));
        }

        public static IntReturn SaveBehaviorNote(UserContext userContext, BehaviorNote note)
        {
            return Call(c => c.Post(new SaveBehaviorNote { Token = userContext.Token, Note = note }));
        }

        /// <summary>
        /// Only the start becomes text; the length goes into the request as a TimeSpan, and the
        /// events go as given.
        /// </summary>
        public static bool SaveBehaviorData(UserContext userContext, DateTime appointmentStart, TimeSpan appointmentLength, List<PatientBehaviorEvent> data)
        {
            return Call(c => c.Post(new SaveBehaviorData { Token = userContext.Token, AppointmentStartDate = Text(appointmentStart), AppointmentLength = appointmentLength, PatientBehaviorData = data }));
        }
    }
}
