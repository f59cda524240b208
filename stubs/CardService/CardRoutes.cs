// Stands in for the remote service's routes that the library's ServiceProxy calls (sign-in,
// appointments, patients, notes, profiles, pay periods, signatures, authorised representatives and
// the posts of a sync). Reads come from the store; posts change it and show in later reads.
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Core.Model;
using CARD.Skillsbook.ApiModel;
using CARD.Skillsbook.Model;
using Microsoft.AspNetCore.Builder;

namespace CardService
{
    public static class CardRoutes
    {
        public static void MapCardRoutes(this WebApplication app, Store store)
        {
            // No token: sign-in, user status and the reachability check.
            app.Api("GET,POST", "/login", store, r => store.Login(r.Str("Username"), r.Str("Password"), r.Str("UserType") == null ? UserType.Employee : r.Enum<UserType>("UserType"), r.Str("SubstituteUsername")), true);
            app.Api("GET,POST", "/user/status", store, r => new { Status = store.Check(r.Str("Username"), r.Str("Password"), null, out _) }, true);
            app.Api("GET,POST", "/connect", store, r => new Connectivity(), true);

            // Appointments.
            app.Api("GET", "/appointment", store, r => Range(store, r).ToList());
            app.Api("GET", "/appointment/{AppointmentID:int}", store, r => store.Appointment(r.Int("AppointmentID")));
            app.Api("POST", "/appointment", store, r => SaveAppointment(store, r.Body.ToObject<SaveAppointment>()));
            app.Api("POST", "/appointment/create", store, r =>
            {
                if (store.Patient(r.Int("PatientID")) == null) return null;
                var a = new Appointment
                {
                    AppointmentID = store.NewID(),
                    PatientID = r.Int("PatientID"),
                    TherapistID = r.Int("TherapistID"),
                    ScheduledStartTime = r.Date("ScheduledStartTimeUTC"),
                    ScheduledEndTime = r.Date("ScheduledEndTimeUTC"),
                    State = AppointmentState.Scheduled,
                    AppointmentTypeHasPatient = true
                };
                store.Fill(a);
                store.Data.Appointments.Add(a);
                return a;
            });
            app.Api("POST", "/appointment/reset", store, r =>
            {
                store.Reset(r.Ints("AppointmentIDs").Where(id => store.Appointment(id)?.TherapistID == r.Me.TherapistID).ToList());
                return new ResetAppointmentsResponse();
            });
            app.Api("GET", "/appointment/stats", store, r => Range(store, r).GroupBy(a => a.ScheduledStartTime.Date)
                                                                      .Select(g => new AppointmentDayStat { Date = g.Key, AppointmentCount = g.Count() }).ToList());
            app.Api("GET", "/appointment/missedsignature", store, r =>
            {
                var type = r.Enum<SignatureType>("SignatureType");
                int therapistID = r.Int("TherapistID"), siteID = r.Int("PatientSiteID"), patientID = r.Int("PatientID"), max = r.Int("MaxCount");
                DateTime cutoff = r.Date("CutoffDate");
                return store.Data.Appointments.Where(a => a.State == AppointmentState.Completed && a.ScheduledStartTime < cutoff
                                                       && (therapistID == 0 || a.TherapistID == therapistID) && (siteID == 0 || a.PatientSiteID == siteID)
                                                       && (patientID == 0 || a.PatientID == patientID)
                                                       && !(type == SignatureType.ParentOrGuardian ? a.IsAuthorizedRepresentativeSignatureCaptured : a.IsTherapistSignatureCaptured))
                                              .OrderByDescending(a => a.ScheduledStartTime).Take(max > 0 ? max : int.MaxValue).ToList();
            });
            app.Api("POST", "/appointment/postparenteamil", store, r =>
            {
                store.ParentEmails.Add(r.Get<ParentEmailModel>("ParentEmailModel"));
                return store.NewID();
            });

            app.Api("GET", "/patient", store, r => store.Data.Patients.Where(p => p.TherapistIDs.Contains(r.Int("TherapistID") == 0 ? r.Me.TherapistID : r.Int("TherapistID")))
                                                                      .Select(Store.Copy<Patient>).ToList());

            // Notes: reads by kind since StartDate (session notes: the month before it); posts get a new ID unless they update a stored note.
            app.Api("GET", "/note", store, r => Notes(store, r.Int("PatientID"), NoteTypes.Correspondence, r.Date("StartDate")));
            app.Api("GET", "/note/general", store, r => Notes(store, r.Int("PatientID"), NoteTypes.General, r.Date("StartDate")));
            app.Api("GET", "/note/session", store, r => Notes(store, r.Int("PatientID"), NoteTypes.Session, r.Date("StartDate").AddMonths(-1)));
            app.Api("GET", "/note/safety", store, r => new { Notes = store.Data.Notes.Where(n => n.NoteType == NoteTypes.Safety && r.Ints("PatientIDs").Contains(n.PatientID)).ToList() });
            app.Api("GET", "/note/clinic", store, r => store.Data.ClinicNotes.Where(n => n.PatientID == r.Int("PatientID") && n.DateCreated >= r.Date("StartDate")).ToList());
            app.Api("POST", "/note", store, r =>
            {
                var note = r.Get<Note>("Note");
                if (note.AuthorTherapistID == 0)
                {
                    note.AuthorTherapistID = note.AuthorUserID = r.Me.TherapistID;
                    note.AuthorFirst = r.Me.FirstName;
                    note.AuthorLast = r.Me.LastName;
                    note.AuthorIsTherapist = true;
                }
                return Save(store, store.Data.Notes, note, n => n.NoteID, (n, id) => n.NoteID = id, n => n.PatientID,
                            n => { n.DateCreated = n.DateCreated == default(DateTime) ? DateTime.Now : n.DateCreated; n.DateUpdated = DateTime.Now; });
            });
            app.Api("POST", "/note/clinic", store, r => Save(store, store.Data.ClinicNotes, r.Get<ClinicNote>("Note"), n => n.NoteID, (n, id) => n.NoteID = id, n => n.PatientID,
                                                             n => { n.DateCreated = n.DateCreated == default(DateTime) ? DateTime.Now : n.DateCreated; n.DateUpdated = DateTime.Now; }));
            app.Api("POST", "/note/noteRead", store, r =>
            {
                var read = r.Get<NoteRead>("Note");
                store.NoteReads.RemoveAll(n => n.NoteID == read.NoteID && n.NoteTypeID == read.NoteTypeID && n.HREmployeeID == read.HREmployeeID);
                store.NoteReads.Add(read);
                return read;
            });

            app.Api("GET", "/profile", store, r => store.Therapist(r.Int("TherapistID")) == null ? null : Store.Copy<EmployeeProfile>(store.Therapist(r.Int("TherapistID"))));
            app.Api("GET", "/profiles", store, r => r.Ints("TherapistIDs").Select(store.Therapist).Where(t => t != null).Select(Store.Copy<EmployeeProfile>).ToList());
            app.Api("GET", "/payperiod", store, r => store.Data.PayPeriods);
            app.Api("POST", "/query", store, r =>
            {
                store.Queries.Add(r.Get<DeviceQuery>("Query"));
                return Req.NoBody;
            });

            // Authorised representatives: active names of a patient (parents only when asked).
            app.Api("GET", "/authorizedrep", store, r => Reps(store, r.Int("PatientSiteID"), r.Int("PatientID"), r.Bool("IsParentOnly")));
            app.Api("GET", "/authorizedrep/all", store, r => r.Ints("PatientIDs").Select(id => new AuthorizeRep { PatientID = id, CaregiverName = Reps(store, r.Int("PatientSiteID"), id, r.Bool("IsParentOnly")) })
                                                                                 .Where(a => a.CaregiverName.Count > 0).ToList());
            app.Api("POST", "/authorizedrep", store, r =>
            {
                var posted = r.Body.ToObject<AuthorizedRep>();
                var rep = store.Data.AuthorizedReps.FirstOrDefault(a => a.PatientSiteID == posted.PatientSiteID && a.PatientID == posted.PatientID
                                                                     && string.Equals(a.Name, posted.Name, StringComparison.OrdinalIgnoreCase));
                if (rep == null) store.Data.AuthorizedReps.Add(rep = posted);
                if (rep.ID == 0) rep.ID = store.NewID();
                rep.IsParentOrGuardian = posted.IsParentOrGuardian;
                rep.IsActive = posted.IsActive;
                return new IntReturn { Value = rep.ID };
            });

            // Behaviour posts of a sync, kept as sent (Store.Posted), and the behaviour lookups.
            app.Keep("/behavior", store, r => new IntReturn { Value = store.NewID() });
            app.Keep("/behavior/note", store, r => new IntReturn { Value = store.NewID() });
            app.Keep("/behavior/data", store, r => Req.NoBody);
            app.Api("GET,POST", "/behavior/lookups", store, r => new BehaviorLookups());
        }

        /// <summary>
        /// Maps a POST route that keeps the body in Store.Posted under its path.
        /// </summary>
        public static void Keep(this WebApplication app, string path, Store store, Func<Req, object> reply)
        {
            app.Api("POST", path, store, r =>
            {
                store.Keep(path, r.Body);
                return reply(r);
            });
        }

        /// <summary>
        /// The signed-in therapist's appointments starting in [StartDate, EndDate); those without a
        /// patient (admin) only with IncludeAdmin.
        /// </summary>
        static IEnumerable<Appointment> Range(Store store, Req r)
        {
            DateTime start = r.Date("StartDate"), end = r.Date("EndDate");
            return store.Data.Appointments.Where(a => a.TherapistID == r.Me.TherapistID && a.ScheduledStartTime >= start && a.ScheduledStartTime < end
                                                   && (a.AppointmentTypeHasPatient || r.Bool("IncludeAdmin")))
                                          .OrderBy(a => a.ScheduledStartTime);
        }

        static List<Note> Notes(Store store, int patientID, NoteTypes type, DateTime from)
        {
            return store.Data.Notes.Where(n => n.PatientID == patientID && n.NoteType == type && n.DateCreated >= from).OrderByDescending(n => n.DateCreated).ToList();
        }

        static List<string> Reps(Store store, int siteID, int patientID, bool parentOnly)
        {
            return store.Data.AuthorizedReps.Where(a => a.IsActive && a.PatientID == patientID && (siteID == 0 || a.PatientSiteID == siteID) && (!parentOnly || a.IsParentOrGuardian))
                                            .Select(a => a.Name).ToList();
        }

        /// <summary>
        /// Replaces the stored item with the same ID and patient, else adds it under a new ID.
        /// </summary>
        static T Save<T>(Store store, List<T> items, T item, Func<T, int> id, Action<T, int> setID, Func<T, int> patient, Action<T> stamp)
        {
            int index = items.FindIndex(i => id(i) == id(item) && patient(i) == patient(item));
            if (index < 0) setID(item, store.NewID());
            stamp(item);
            if (index < 0) items.Add(item);
            else items[index] = item;
            return item;
        }

        /// <summary>
        /// Takes the state, actual times, notes and signature flags of the posted appointment, and
        /// keeps its signatures; the schedule, patient and therapist stay as stored.
        /// </summary>
        static Appointment SaveAppointment(Store store, SaveAppointment save)
        {
            var posted = save.Appointment;
            var a = posted == null ? null : store.Appointment(posted.AppointmentID);
            if (a == null) return null;
            a.State = posted.State;
            a.ActualStartTime = posted.ActualStartTime;
            a.ActualEndTime = posted.ActualEndTime;
            a.ActualStartTimeAudit = posted.ActualStartTimeAudit;
            a.ActualEndTimeAudit = posted.ActualEndTimeAudit;
            a.CancellationReasonID = posted.CancellationReasonID;
            a.AppointmentIssue = posted.AppointmentIssue;
            a.MileageDriven = posted.MileageDriven;
            a.DriveTime = posted.DriveTime;
            a.DriveTimeNotes = posted.DriveTimeNotes;
            a.MileageNotes = posted.MileageNotes;
            a.IsTherapistSignatureCaptured |= posted.IsTherapistSignatureCaptured;
            a.IsAuthorizedRepresentativeSignatureCaptured |= posted.IsAuthorizedRepresentativeSignatureCaptured;
            foreach (var signature in new[] { save.TherapistSignature, save.ParentSignature }.Where(s => s != null))
            {
                signature.AppointmentID = a.AppointmentID;
                store.Signatures.RemoveAll(s => s.AppointmentID == a.AppointmentID && s.SignatureType == signature.SignatureType);
                store.Signatures.Add(signature);
                if (signature.SignatureType == SignatureType.ParentOrGuardian) a.IsAuthorizedRepresentativeSignatureCaptured = true;
                else a.IsTherapistSignatureCaptured = true;
            }
            return a;
        }
    }
}
