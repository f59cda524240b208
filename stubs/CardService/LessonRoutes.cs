// Stands in for the remote service's lesson routes that the library's ServiceProxy calls: a
// patient's lessons with SDs, exemplars, prompts, generalization types and trial history; the posts
// of trials, set notes, exemplars, generalization types and mand notes; lesson notes; a patient's
// mastery criteria. Trials posted for an appointment replace those stored for it and show in later
// lesson reads.
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Skillsbook.Model;
using Microsoft.AspNetCore.Builder;

namespace CardService
{
    public class LessonRow : Lesson
    {
        public int PatientID { get; set; }
    }

    public class PromptRow : PatientPrompt
    {
        public int PatientID { get; set; }
    }

    public partial class ServiceData
    {
        public List<LessonRow> Lessons { get; set; } = new List<LessonRow>();
        public List<PatientSD> SDs { get; set; } = new List<PatientSD>();
        public List<PatientExemplar> Exemplars { get; set; } = new List<PatientExemplar>();
        public List<PromptRow> Prompts { get; set; } = new List<PromptRow>();
        public List<GeneralizationType> GeneralizationTypes { get; set; } = new List<GeneralizationType>();
        public List<LessonNote> LessonNotes { get; set; } = new List<LessonNote>();
        public List<Trial> Trials { get; set; } = new List<Trial>();
        public List<TrialSetNote> TrialSetNotes { get; set; } = new List<TrialSetNote>();
        public List<MasteryCriteria> MasteryCriteria { get; set; } = new List<MasteryCriteria>();
    }

    public static class LessonRoutes
    {
        public static void MapLessonRoutes(this WebApplication app, Store store)
        {
            var data = store.Data;
            store.AppointmentsReset += ids =>
            {
                data.Trials.RemoveAll(t => ids.Contains(t.AppointmentID));
                data.TrialSetNotes.RemoveAll(n => ids.Contains(n.AppointmentID));
            };

            app.Api("POST", "/patientlesson", store, r => PatientLessons(store, r.Int("PatientID"), r.Date("EndDate")));
            app.Api("POST", "/trial", store, r => SaveTrials(data, r, false));
            app.Api("POST", "/netsd", store, r => SaveTrials(data, r, true));
            app.Api("POST", "/exemplar", store, r =>
            {
                var posted = r.Get<Exemplar>("Exemplar");
                var exemplar = new PatientExemplar
                {
                    PatientID = r.Int("PatientID"), LessonID = posted.LessonID, QuestionID = posted.QuestionID, ExemplarID = store.NewID(), NameHTML = posted.Name,
                    WorksheetType = r.Str("WorksheetType") == null ? WorksheetType.NetExemplar : r.Enum<WorksheetType>("WorksheetType"),
                    Status = MasteryStatus.New, SkillsBookStatus = ExemplarMasteryStatus.AddedByTherapist
                };
                data.Exemplars.Add(exemplar);
                return new IntReturn { Value = exemplar.ExemplarID };
            });
            app.Api("POST", "/generalization/type", store, r =>
            {
                var type = r.Get<GeneralizationType>("GeneralizationType");
                type.GeneralizationTypeID = store.NewID();
                data.GeneralizationTypes.Add(type);
                return new IntReturn { Value = type.GeneralizationTypeID };
            });
            app.Api("GET,POST", "/lesson/note", store, r => data.LessonNotes.Where(n => n.PatientID == r.Int("PatientID") && n.LessonID == r.Int("LessonID")).ToList());
            app.Api("GET", "/masterycriteria", store, r => data.MasteryCriteria.Where(c => c.PatientID == r.Int("PatientID")).ToList());
            app.Keep("/skill/note", store, r => new IntReturn { Value = store.NewID() });
        }

        /// <summary>
        /// The patient's lessons and what belongs to them, with the trials of appointments that
        /// started before endDate and those appointments.
        /// </summary>
        static PatientLessonInfo PatientLessons(Store store, int patientID, DateTime endDate)
        {
            var data = store.Data;
            var trials = data.Trials.Where(t => t.PatientID == patientID && t.AppointmentStartTime < endDate).ToList();
            return new PatientLessonInfo
            {
                Lessons = data.Lessons.Where(l => l.PatientID == patientID).Select(Store.Copy<Lesson>).ToList(),
                SDs = data.SDs.Where(s => s.PatientID == patientID).ToList(),
                Exemplars = data.Exemplars.Where(e => e.PatientID == patientID).ToList(),
                Prompts = data.Prompts.Where(p => p.PatientID == patientID).Select(Store.Copy<PatientPrompt>).ToList(),
                GeneralizationTypes = data.GeneralizationTypes.Where(g => g.PatientID == patientID).ToList(),
                Trials = trials,
                Appointments = trials.GroupBy(t => t.AppointmentID).Select(g =>
                {
                    var a = store.Appointment(g.Key);
                    var therapist = store.Therapist(a != null ? a.TherapistID : g.First().TherapistID);
                    return new LessonAppointment
                    {
                        AppointmentID = g.Key,
                        TherapistID = therapist != null ? therapist.TherapistID : 0,
                        TherapistName = therapist != null ? therapist.FirstName + " " + therapist.LastName : "",
                        ActualStartTime = a != null ? a.ActualStartTime : g.First().AppointmentStartTime,
                        ActualEndTime = a != null ? a.ActualEndTime : g.Max(t => t.DateCreated)
                    };
                }).ToList()
            };
        }

        /// <summary>
        /// Replaces the NET activity trials and set notes (netSD) or the others of each posted
        /// appointment with the posted ones.
        /// </summary>
        static object SaveTrials(ServiceData data, Req r, bool netSD)
        {
            var trials = r.Get<List<Trial>>("Trials") ?? new List<Trial>();
            var notes = r.Get<List<TrialSetNote>>("TrialSetNotes") ?? new List<TrialSetNote>();
            var ids = trials.Select(t => t.AppointmentID).Concat(notes.Select(n => n.AppointmentID)).ToList();
            data.Trials.RemoveAll(t => ids.Contains(t.AppointmentID) && (t.WorksheetType == WorksheetType.NetSD) == netSD);
            data.TrialSetNotes.RemoveAll(n => ids.Contains(n.AppointmentID) && (n.WorksheetType == WorksheetType.NetSD) == netSD);
            trials.ForEach(t => t.TherapistID = t.TherapistID == 0 ? r.Me.TherapistID : t.TherapistID);
            data.Trials.AddRange(trials);
            data.TrialSetNotes.AddRange(notes);
            return Req.NoBody;
        }
    }
}
