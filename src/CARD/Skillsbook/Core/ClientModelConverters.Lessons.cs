/*
 * Converts between service model objects and the locally stored CARD entities for lessons, SDs,
 * exemplars, prompts, generalization types, appointments, trials, notes, mastery criteria and
 * behaviors. Many conversions go through the class's Copy<T> and then overwrite the fields that
 * differ between the two sides. The service side's nullable IDs become 0 locally, and 0 becomes
 * null again on the way back. The caller passes in the patient or user values that the service
 * lists do not carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Core.Model;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core
{
    // Lessons, trials, notes and behaviors.
    public static partial class ClientModelConverters
    {
        /// <summary>
        /// The exemplar as a data sheet row shows it, with no generalization type chosen yet.
        /// </summary>
        public static CARDExemplarInfo ToCARDExemplarInfo(CARDPatientExemplar exemplar, ExemplarUsageType usageType, int patternIndex)
        {
            // SelectedGeneralizationTypes starts as an empty list, not null, so the row can have
            // types added to it.
            return new CARDExemplarInfo
            {
                ExemplarID = exemplar.ExemplarID,
                Exemplar = exemplar,
                NameHTML = exemplar.NameHTML,
                MasteryType = exemplar.MasteryType,
                UsageType = usageType,
                PatternIndex = patternIndex,
                SelectedGeneralizationTypes = new List<CARDGeneralizationType>()
            };
        }

        public static List<CARDPatientLesson> ToCARDPatientLessons(List<Lesson> lessons, int patientID)
        {
            // Every lesson is stamped with the patientID that is passed in.
            return lessons.Select(l => new CARDPatientLesson { LessonID = l.LessonID, PatientID = patientID, Name = l.Name, Curriculum = l.Curriculum }).ToList();
        }

        public static List<CARDPatientSD> ToCARDPatientSDs(List<PatientSD> sds)
        {
            return sds.Select(s =>
            {
                var sd = Copy<CARDPatientSD>(s);
                // Only SkillsBookStatus PotentiallyLost sets the flag. Every other status leaves
                // it false.
                sd.PotentiallyLost = s.SkillsBookStatus == ExemplarMasteryStatus.PotentiallyLost;
                return sd;
            }).ToList();
        }

        public static List<CARDPatientExemplar> ToCARDPatientExemplars(List<PatientExemplar> exemplars)
        {
            return exemplars.Select(e =>
            {
                var exemplar = Copy<CARDPatientExemplar>(e);
                // Mastered maps to Mastered and InProgress to Introduced. Any other status maps to
                // New.
                exemplar.MasteryType = e.Status == MasteryStatus.Mastered ? ExemplarMasteryType.Mastered
                                     : e.Status == MasteryStatus.InProgress ? ExemplarMasteryType.Introduced : ExemplarMasteryType.New;
                return exemplar;
            }).ToList();
        }

        public static List<CARDPromptDetail> ToCARDPromptDetails(List<PatientPrompt> prompts, int patientID)
        {
            // PromptText lands in promptText. PromptID stays a number, which
            // CARDPromptDetail.PromptType casts.
            return prompts.Select(p => new CARDPromptDetail { PromptID = p.PromptID, ClientPromptID = p.ClientPromptID, PatientID = patientID, SDID = p.SDID, WorksheetType = p.WorksheetType, promptText = p.PromptText }).ToList();
        }

        public static List<CARDGeneralizationType> ToCARDGeneralizationTypes(List<GeneralizationType> types)
        {
            // The int Category is cast to GeneralizationCategory, and Name is copied into both
            // Name and NameHTML.
            return types.Select(t => new CARDGeneralizationType { PatientID = t.PatientID, GeneralizationCategory = (GeneralizationCategory)t.Category, Name = t.Name, NameHTML = t.Name }).ToList();
        }

        public static GeneralizationType ToGeneralizationType(CARDGeneralizationType type)
        {
            // The reverse keeps only PatientID, the category as an int and Name. AppointmentID and
            // NameHTML are dropped.
            return new GeneralizationType { PatientID = type.PatientID, Category = (int)type.GeneralizationCategory, Name = type.Name };
        }

        public static List<CARDLessonAppointment> ToCARDLessonAppointments(List<LessonAppointment> appointments, int patientID)
        {
            return appointments.Select(a =>
            {
                var appointment = Copy<CARDLessonAppointment>(a);
                // The local ID is overwritten with the service's AppointmentID, and PatientID
                // comes from the argument.
                appointment.ID = a.AppointmentID;
                appointment.PatientID = patientID;
                return appointment;
            }).ToList();
        }

        public static List<CARDPatientTrial> ToCARDPatientTrials(List<Trial> trials, UserType userType)
        {
            return trials.Select(t =>
            {
                var trial = Copy<CARDPatientTrial>(t);
                // Null IDs become 0. For example, an SD trial with ExemplarID null is stored with
                // ExemplarID 0.
                trial.SDID = t.SDID ?? 0;
                trial.ExemplarID = t.ExemplarID ?? 0;
                trial.ExemplarNumber = t.ExemplarNumber ?? 0;
                // UserType comes from the caller, because the service trial does not fix it here.
                trial.UserType = userType;
                return trial;
            }).ToList();
        }

        /// <summary>
        /// The trial as the service and the mastery calculation take it; 0 IDs become null.
        /// </summary>
        public static Trial ToTrial(CARDPatientTrial trial, DateTime appointmentStartTime)
        {
            // The trial is copied first, and the lines below overwrite the start time and the
            // three IDs.
            var result = Copy<Trial>(trial);
            result.AppointmentStartTime = appointmentStartTime;
            // For example, SDID 0 becomes null and SDID 42 stays 42, which reverses
            // ToCARDPatientTrials.
            result.SDID = trial.SDID == 0 ? (int?)null : trial.SDID;
            result.ExemplarID = trial.ExemplarID == 0 ? (int?)null : trial.ExemplarID;
            result.ExemplarNumber = trial.ExemplarNumber == 0 ? (int?)null : trial.ExemplarNumber;
            return result;
        }

        public static TrialSetNote ToTrialSetNote(CARDPatientTrialNote note)
        {
            return Copy<TrialSetNote>(note);
        }

        public static List<CARDPatientLessonNote> ToCARDPatientLessonNotes(List<LessonNote> notes)
        {
            // The method group Copy<CARDPatientLessonNote> is applied to each note.
            return notes.Select(Copy<CARDPatientLessonNote>).ToList();
        }

        public static CARDPatientMasteryCriteria ToCARDPatientMasteryCriteria(MasteryCriteria criteria)
        {
            // GetMasteryCriteriaLocally uses this pair to round-trip criteria through
            // MasteryCriteria.LookupCriteria.
            return Copy<CARDPatientMasteryCriteria>(criteria);
        }

        public static MasteryCriteria ToMasteryCriteria(CARDPatientMasteryCriteria criteria)
        {
            return Copy<MasteryCriteria>(criteria);
        }

        public static Exemplar ToExemplar(CARDPatientExemplar exemplar)
        {
            // The service name is taken from NameHTML. PostDirtyRow passes the patient and
            // worksheet type to SaveExemplar separately.
            return new Exemplar { ExemplarID = exemplar.ExemplarID, LessonID = exemplar.LessonID, QuestionID = exemplar.QuestionID, Name = exemplar.NameHTML };
        }

        public static SkillNote ToSkillNote(CARDMandNote note)
        {
            // PostDirtyRow posts MandNote rows through this converter.
            return Copy<SkillNote>(note);
        }

        public static PatientBehavior ToPatientBehavior(CARDPatientBehavior behavior)
        {
            return Copy<PatientBehavior>(behavior);
        }

        public static BehaviorNote ToBehaviorNote(CARDBehaviorNote note)
        {
            return Copy<BehaviorNote>(note);
        }

        /// <summary>
        /// Behavior data becomes a PatientBehaviorEvent through Copy alone, with no field adjusted.
        /// </summary>
        public static PatientBehaviorEvent ToPatientBehaviorEvent(CARDBehaviorData data)
        {
            return Copy<PatientBehaviorEvent>(data);
        }
    }
}
