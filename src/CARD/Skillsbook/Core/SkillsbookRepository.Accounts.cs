using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Core.Model;
using CARD.Skillsbook.Model;
using Newtonsoft.Json;
using SQLite;

namespace CARD.Skillsbook.Core
{
    // Settings, logins, profiles, patients, notes, the event queue and the application log.
    public static partial class SkillsbookRepository
    {
        /// <summary>
        /// The note length allowed when the service has sent no limit for the note's kind.
        /// </summary>
        const int DefaultNoteCharacterLimit = 1000;

        /// <summary>
        /// The therapist's settings; a therapist with none gets a stored row of defaults.
        /// </summary>
        public static CARDApplicationSetting GetApplicationSetting(int therapistID)
        {
            var setting = Table<CARDApplicationSetting>().Where(s => s.TherapistID == therapistID).FirstOrDefault();
            if (setting == null)
            {
                setting = new CARDApplicationSetting { TherapistID = therapistID };
                SaveApplicationSetting(setting);
            }
            return setting;
        }

        public static void SaveApplicationSetting(CARDApplicationSetting setting)
        {
            InsertOrReplace(setting);
        }

        public static CARDTherapistLogin GetTherapistLogin(string username, UserType userType)
        {
            return Table<CARDTherapistLogin>().Where(l => l.Username == username && l.UserType == userType).FirstOrDefault();
        }

        public static CARDTherapistLogin GetMostRecentTherapistLogin()
        {
            return Table<CARDTherapistLogin>().OrderByDescending(l => l.LastLoginUtc).FirstOrDefault();
        }

        /// <summary>
        /// Stores the login by user name and type; a signed-in login is stamped with the time and
        /// the service type of this sign-in.
        /// </summary>
        public static void UpdateLogin(CARDTherapistLogin login)
        {
            if (login.IsLoggedIn)
            {
                login.LastLoginUtc = DateTime.UtcNow;
                login.LastLoginServiceType = SettingsClientManager.AppSettings.ServiceType;
            }
            Upsert(login, l => l.Username == login.Username && l.UserType == login.UserType);
        }

        public static void UpdateNews(List<CARDNews> news)
        {
            Ready<CARDNews>().DeleteAll<CARDNews>();
            news.ForEach(InsertOrReplace);
        }

        public static void UpdateNotesCharacterLimit(List<CARDNotesCharacterLimit> limits)
        {
            Ready<CARDNotesCharacterLimit>().DeleteAll<CARDNotesCharacterLimit>();
            limits.ForEach(InsertOrReplace);
        }

        /// <summary>
        /// The character limit the service set for the kind of note: session notes have the
        /// session summary limit, set notes the trial set limit, other notes the correspondence
        /// limit.
        /// </summary>
        public static int GetCharacterLimitOfNoteType(NoteTypes noteType)
        {
            var limitType = noteType == NoteTypes.Session ? CharacterLimitNoteType.SessionSummaryNote
                          : noteType >= NoteTypes.DttSet ? CharacterLimitNoteType.TrialSetNote
                          : CharacterLimitNoteType.CorrespondenceNote;
            var limit = Table<CARDNotesCharacterLimit>().Where(l => l.NoteType == limitType).FirstOrDefault();
            int value;
            return limit != null && int.TryParse(limit.CharacterLimit, out value) ? value : DefaultNoteCharacterLimit;
        }

        public static CARDDatabase GetDatabase()
        {
            return Table<CARDDatabase>().FirstOrDefault() ?? new CARDDatabase { ID = 1 };
        }

        public static void SaveDatabase(CARDDatabase database)
        {
            InsertOrReplace(database);
        }

        public static CARDTherapistProfile GetTherapistProfile(int therapistID, UserType userType)
        {
            return Table<CARDTherapistProfile>().Where(p => p.TherapistID == therapistID && p.UserType == userType).FirstOrDefault();
        }

        public static List<CARDTherapistProfile> GetTherapistProfiles(List<int> therapistIDs, UserType userType)
        {
            return Table<CARDTherapistProfile>().Where(p => therapistIDs.Contains(p.TherapistID) && p.UserType == userType).ToList();
        }

        public static void UpdateTherapistProfile(CARDTherapistProfile profile)
        {
            Upsert(profile, p => p.TherapistID == profile.TherapistID && p.UserType == profile.UserType);
        }

        public static void UpdatePayPeriods(List<CARDPayPeriod> payPeriods)
        {
            Ready<CARDPayPeriod>().DeleteAll<CARDPayPeriod>();
            payPeriods.ForEach(InsertOrReplace);
        }

        public static List<CARDPayPeriod> GetPayPeriods()
        {
            return Table<CARDPayPeriod>().OrderBy(p => p.StartDate).ToList();
        }

        /// <summary>
        /// Runs the SQL as it is and returns its rows as a JSON array of column-to-text objects.
        /// </summary>
        public static string RunQuery(string sqlCommandText)
        {
            var rows = new List<Dictionary<string, string>>();
            lock (sync)
            {
                var connection = Ready<CARDDatabase>();
                var statement = SQLite3.Prepare2(connection.Handle, sqlCommandText);
                try
                {
                    while (SQLite3.Step(statement) == SQLite3.Result.Row)
                    {
                        var row = new Dictionary<string, string>();
                        for (int i = 0; i < SQLite3.ColumnCount(statement); i++)
                        {
                            row[SQLite3.ColumnName16(statement, i)] = SQLite3.ColumnString(statement, i);
                        }
                        rows.Add(row);
                    }
                }
                finally
                {
                    SQLite3.Finalize(statement);
                }
            }
            return JsonConvert.SerializeObject(rows);
        }

        public static void UpdatePatients(int therapistID, UserType userType, List<CARDPatient> patients)
        {
            Table<CARDPatient>().Delete(p => p.TherapistID == therapistID && p.UserType == userType);
            patients.ForEach(Insert);
        }

        public static List<CARDPatient> GetPatients(int therapistID, UserType userType)
        {
            return Table<CARDPatient>().Where(p => p.TherapistID == therapistID && p.UserType == userType).OrderBy(p => p.PatientName).ToList();
        }

        /// <summary>
        /// Replaces the patients' stored notes of the type from fromDate on with the service's;
        /// notes written here and not yet posted (NoteID 0) stay.
        /// </summary>
        public static void UpdatePatientNotes(List<int> patientIDs, List<CARDPatientNote> notes, DateTime fromDate, NoteTypes noteType)
        {
            Table<CARDPatientNote>().Delete(n => patientIDs.Contains(n.PatientID) && n.NoteType == noteType && n.NoteID != 0 && n.DateCreated >= fromDate);
            notes.ForEach(Insert);
        }

        public static List<CARDPatientNote> GetPatientNotes(List<int> patientIDs, DateTime fromDate, NoteTypes noteType)
        {
            return Table<CARDPatientNote>().Where(n => patientIDs.Contains(n.PatientID) && n.NoteType == noteType && n.DateCreated >= fromDate)
                                           .OrderByDescending(n => n.IsPinned).ThenByDescending(n => n.DateCreated).ToList();
        }

        public static CARDPatientNote GetPatientNote(int id)
        {
            return Table<CARDPatientNote>().Where(n => n.ID == id).FirstOrDefault();
        }

        public static void SavePatientNote(CARDPatientNote note)
        {
            Upsert(note, n => n.ID == note.ID);
        }

        public static void UpdatePatientNote(string updatedNoteText, int id)
        {
            var note = GetPatientNote(id);
            note.Note = updatedNoteText;
            note.DateUpdated = DateTime.Now;
            SavePatientNote(note);
        }

        /// <summary>
        /// Replaces the patient's stored clinic notes from fromDate on with the service's; notes
        /// not yet posted (NoteID 0) stay.
        /// </summary>
        public static void UpdateClinicNotes(int patientID, List<CARDClinicNote> notes, DateTime fromDate)
        {
            Table<CARDClinicNote>().Delete(n => n.PatientID == patientID && n.NoteID != 0 && n.DateCreated >= fromDate);
            notes.ForEach(Insert);
        }

        public static List<CARDClinicNote> GetClinicNotes(int patientID, DateTime fromDate)
        {
            return Table<CARDClinicNote>().Where(n => n.PatientID == patientID && n.DateCreated >= fromDate).OrderByDescending(n => n.DateCreated).ToList();
        }

        public static CARDClinicNote GetClinicNote(int id)
        {
            return Table<CARDClinicNote>().Where(n => n.ID == id).FirstOrDefault();
        }

        public static void SaveClinicNote(CARDClinicNote note)
        {
            Upsert(note, n => n.ID == note.ID);
        }

        public static CARDPatientNote GetSafetyNoteOld(int patientID)
        {
            return GetSafetyNote(patientID).FirstOrDefault();
        }

        public static List<CARDPatientNote> GetSafetyNote(int patientID)
        {
            return Table<CARDPatientNote>().Where(n => n.PatientID == patientID && n.NoteType == NoteTypes.Safety).OrderByDescending(n => n.DateCreated).ToList();
        }

        /// <summary>
        /// Stores the note as the appointment's one note of the type, over the stored one.
        /// </summary>
        public static void UpdateSessionNote(CARDPatientNote note, int patientID, int appointmentID, NoteTypes noteType)
        {
            note.PatientID = patientID;
            note.AppointmentID = appointmentID;
            note.NoteType = noteType;
            Upsert(note, n => n.PatientID == patientID && n.AppointmentID == appointmentID && n.NoteType == noteType);
        }

        public static CARDPatientNote getSessionNote(int patientID, int appointmentID, NoteTypes noteType)
        {
            return Table<CARDPatientNote>().Where(n => n.PatientID == patientID && n.AppointmentID == appointmentID && n.NoteType == noteType).FirstOrDefault();
        }

        /// <summary>
        /// The text of the appointment's session note, or an empty text when there is none.
        /// </summary>
        public static string GetSessionNoteTemplateNote(int appointmentID)
        {
            var note = Table<CARDPatientNote>().Where(n => n.AppointmentID == appointmentID && n.NoteType == NoteTypes.Session).FirstOrDefault();
            return note == null ? "" : note.Note ?? "";
        }

        public static CARDNoteRead GetNoteRead(NoteTypes noteType, int noteID, int employeeID)
        {
            return Table<CARDNoteRead>().Where(r => r.NoteTypeID == noteType && r.NoteID == noteID && r.HREmployeeID == employeeID).FirstOrDefault();
        }

        public static CARDNoteRead GetNoteRead(int noteID)
        {
            return Table<CARDNoteRead>().Where(r => r.NoteID == noteID).OrderByDescending(r => r.ID).FirstOrDefault();
        }

        /// <summary>
        /// Stores the receipt unless the employee's receipt of the note is stored already; true when
        /// stored.
        /// </summary>
        public static bool SaveNoteRead(CARDNoteRead noteRead)
        {
            if (GetNoteRead(noteRead.NoteTypeID, noteRead.NoteID, noteRead.HREmployeeID) != null)
            {
                return false;
            }
            Insert(noteRead);
            return true;
        }

        /// <summary>
        /// Inserts the event unless one of its type is unprocessed for the therapist and user type;
        /// then that stored one is returned.
        /// </summary>
        public static CARDEventQueue SaveEventQueue(CARDEventQueue eventQueue)
        {
            lock (sync)
            {
                var connection = Ready<CARDEventQueue>();
                var stored = connection.Table<CARDEventQueue>().Where(e => e.EventType == eventQueue.EventType && e.TherapistID == eventQueue.TherapistID
                                                                           && e.UserType == eventQueue.UserType && e.DateProcessedUtc == null).FirstOrDefault();
                if (stored != null)
                {
                    return stored;
                }
                connection.Insert(eventQueue);
                return eventQueue;
            }
        }

        public static List<CARDEventQueue> GetEventQueueUnprocessed(int therapistID, UserType userType)
        {
            return Table<CARDEventQueue>().Where(e => e.TherapistID == therapistID && e.UserType == userType && e.DateProcessedUtc == null).OrderBy(e => e.FireDateUtc).ToList();
        }

        public static void UpdateEventQueue(CARDEventQueue eventQueue)
        {
            Ready<CARDEventQueue>().Update(eventQueue);
        }

        public static void SaveApplicationLog(CARDApplicationLog log)
        {
            Insert(log);
        }

        /// <summary>
        /// Deletes the log lines written before olderThan and returns how many.
        /// </summary>
        public static int DeleteApplicationLogs(DateTime olderThan)
        {
            return Table<CARDApplicationLog>().Delete(l => l.Date < olderThan);
        }
    }
}
