/*
 * Fetches, caches and saves correspondence, general, session and clinic notes for a patient, plus
 * safety notes and note-read markers. Each getter works out a lookback date from the scheduled
 * start time. If SyncManager reports online, it pulls that window from the service and writes it
 * into SkillsbookRepository. It then always returns a fresh repository read, so online and offline
 * callers get the same source. Most save methods validate first and write nothing when there are
 * errors; some also record a dirty row and call SyncManager.PostChangesAsync so the change reaches
 * the server later.
 */
using CARD.Core.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;

namespace CARD.Skillsbook.Core
{
    public class PatientNotesClientManager
    {
        /// <summary>
        /// Runs GetNotesForPatient through Task.Factory.StartNew; any exception it throws surfaces
        /// when the returned task is awaited.
        /// </summary>
        public static Task<List<CARDPatientNote>> GetNotesForPatientAsync(int patientID, DateTime startRange)
        {
            return Task.Factory.StartNew(() => { return GetNotesForPatient(patientID, startRange); });
        }

        public static List<CARDPatientNote> GetNotesForPatient(int patientID, DateTime scheduledStartTime)
        {
            // Six-month lookback, and AddMonths clamps the day: a start of 31 August gives 28 or
            // 29 February as fromDate.
            DateTime fromDate = scheduledStartTime.AddMonths(-6);

            List<CARDPatientNote> returnResult = null;
            UserType userType = LoginClientManager.UserType;

            if (SyncManager.IsOnline)
            {
                Log.WriteLine("Fetching notes from service");
                var notes = ServiceProxy.GetPatientNotes(LoginClientManager.UserContext, patientID, fromDate);
                // When the service returns null, the local cache is left as it was and the read
                // below serves whatever was stored earlier.
                if (notes != null)
                {
                    returnResult = ClientModelConverters.ToCARDPatientNotes(notes, userType, Skillsbook.Model.NoteTypes.Correspondence);

                    var patientIDs = new List<int> { patientID };
                    // This must run before the repository read at the end, so that read includes
                    // the notes just downloaded for this patient, window and Correspondence type.
                    SkillsbookRepository.UpdatePatientNotes(patientIDs, returnResult, fromDate, Skillsbook.Model.NoteTypes.Correspondence);
                }
            }
            else
            {
                Log.WriteLine("OFFLINE - Fetching notes from local repository");
            }
            // read all notes for the patient ID,
            // this has being either locally saved or downloaded from serverside
            var allPatientIDs = new List<int> { patientID };

            // The converted list from the service branch is discarded here; the caller always gets
            // the repository's Correspondence notes since fromDate, including notes saved locally.
            returnResult = SkillsbookRepository.GetPatientNotes(allPatientIDs, fromDate, Skillsbook.Model.NoteTypes.Correspondence);
            return returnResult;
        }

        public static List<System.ComponentModel.DataAnnotations.ValidationResult> ValidateNote(CARDPatientNote note)
        {
            // Returns the list from Validation.ValidateObject; callers treat an empty list as
            // valid.
            return Validation.ValidateObject(note);
        }

        public static List<System.ComponentModel.DataAnnotations.ValidationResult> SaveOrUpdateNote(CARDPatientNote note, int ID, string updatedNoteText)
        {
            List<System.ComponentModel.DataAnnotations.ValidationResult> returnResults = ValidateNote(note);

            // Any validation error stops both the insert and the update, and the errors go back to
            // the caller.
            if (returnResults.Count == 0)
            {
                // Only ID 0 with null or empty text inserts the whole note. Any other pair updates
                // by ID, so ID 0 with text "x" calls UpdatePatientNote("x", 0). Neither path
                // records a dirty row or calls PostChangesAsync.
                if (ID == 0 && string.IsNullOrEmpty(updatedNoteText))
                {
                    SkillsbookRepository.SavePatientNote(note);
                }

                else
                {
                    SkillsbookRepository.UpdatePatientNote(updatedNoteText, ID);
                }
            }

            return returnResults;
        }

        public static Task<List<CARDClinicNote>> GetClinicNotesForPatientAsync(int patientID, DateTime startRange)
        {
            return Task.Factory.StartNew(() => { return GetClinicNotesForPatient(patientID, startRange); });
        }

        /// <summary>
        /// Same fetch, cache, then read flow as GetNotesForPatient, but for clinic notes. It is
        /// keyed on a single patient ID, with no note type or user type.
        /// </summary>
        public static List<CARDClinicNote> GetClinicNotesForPatient(int patientID, DateTime scheduledStartTime)
        {
            // Same six-month window as the correspondence and general note getters.
            DateTime fromDate = scheduledStartTime.AddMonths(-6);
            List<CARDClinicNote> returnResult = null;

            if (SyncManager.IsOnline)
            {
                Log.WriteLine("Fetching clinic notes from service");
                var notes = ServiceProxy.GetClinicNotes(LoginClientManager.UserContext, patientID, fromDate);
                if (notes != null)
                {
                    returnResult = ClientModelConverters.ToCARDClinicNotes(notes);

                    // Refreshes the cached clinic notes for this patient and window before the
                    // read below.
                    SkillsbookRepository.UpdateClinicNotes(patientID, returnResult, fromDate);
                }
            }
            else
            {
                Log.WriteLine("OFFLINE - Fetching clinic notes from local repository");
            }


            // read all notes for the patient ID, 
            // this has being either locally saved or downloaded from serverside
            returnResult = SkillsbookRepository.GetClinicNotes(patientID, fromDate);
            return returnResult;
        }
        public static Task<List<CARDPatientNote>> GetGeneralNotesForPatientAsync(int patientID, DateTime startRange)
        {
            return Task.Factory.StartNew(() => { return GetGeneralNotesForPatient(patientID, startRange); });
        }

        /// <summary>
        /// Same flow as GetNotesForPatient, using the General note type for conversion, caching and
        /// the final read.
        /// </summary>
        public static List<CARDPatientNote> GetGeneralNotesForPatient(int patientID, DateTime scheduledStartTime)
        {
            DateTime fromDate = scheduledStartTime.AddMonths(-6);

            List<CARDPatientNote> returnResult = null;
            UserType userType = LoginClientManager.UserType;

            if (SyncManager.IsOnline)
            {
                Log.WriteLine("Fetching general notes from service");
                var notes = ServiceProxy.GetGeneralNotes(LoginClientManager.UserContext, patientID, fromDate);
                if (notes != null)
                {
                    returnResult = ClientModelConverters.ToCARDPatientNotes(notes, userType, Skillsbook.Model.NoteTypes.General);

                    var patientIDs = new List<int> { patientID };

                    SkillsbookRepository.UpdatePatientNotes(patientIDs, returnResult, fromDate, Skillsbook.Model.NoteTypes.General);
                }
            }
            else
            {
                Log.WriteLine("OFFLINE - Fetching general notes from local repository");
            }
            // read all notes for the patient ID,
            // this has being either locally saved or downloaded from serverside
            var allPatientIDs = new List<int> { patientID };

            returnResult = SkillsbookRepository.GetPatientNotes(allPatientIDs, fromDate, Skillsbook.Model.NoteTypes.General);
            return returnResult;
        }

        /// <summary>
        /// Reads only the local repository; the service is never called here, whatever the online
        /// state.
        /// </summary>
        public static CARDPatientNote GetSafetyNotesOld(int patientID)
        {
            return SkillsbookRepository.GetSafetyNoteOld(patientID);

        }

        /// <summary>
        /// Like GetSafetyNotesOld, this is a local repository read with no service call.
        /// </summary>
        public static List<CARDPatientNote> GetSafetyNotes(int patientID)
        {
            return SkillsbookRepository.GetSafetyNote(patientID);

        }

        /// <summary>
        /// Calls the service directly for several patients. It has no online check and writes
        /// nothing into the repository.
        /// </summary>
        public static Task<Skillsbook.Model.SafetyModel> GetSafetyNotesForPatientAsync(List<int> arrPatientIDs)
        {
            return Task.Factory.StartNew(() => { return ServiceProxy.GetSafetyNote(LoginClientManager.UserContext, arrPatientIDs); });
        }

        public static List<System.ComponentModel.DataAnnotations.ValidationResult> SaveClinicNote(CARDClinicNote note, int appointmentID, bool makePostAsync = true)
        {
            List<System.ComponentModel.DataAnnotations.ValidationResult> returnResults = Validation.ValidateObject(note);

            if (returnResults.Count == 0)
            {
                // The note is stored locally before the dirty row is built, and the row uses
                // note.ID as read after this save.
                SkillsbookRepository.SaveClinicNote(note);
                // The dirty row records the service type from app settings, the appointmentID
                // argument, the logged-in therapist and user type, and the note's patient.
                ServiceType serviceType = SettingsClientManager.AppSettings.ServiceType;
                // make sure we mark this note for posting to server
                SkillsbookRepository.SaveDirtyRow(TableDirtyRow.CreateRow(note.ID, RepositoryTable.ClinicNote, serviceType, appointmentID,
                                                                          LoginClientManager.TherapistID, LoginClientManager.UserType, true, 0, note.PatientID));

                // Clinic notes are always followed by a post attempt; makePostAsync is passed
                // straight to the sync layer.
                SyncManager.PostChangesAsync(makePostAsync);
                Log.Checkpoint("Clinic Note Added");

            }

            return returnResults;
        }

        /// <summary>
        /// Posting is skipped only when the appointment is InProgress and the note is a Session
        /// note. A Session note mid-session gets its dirty row but no post, while a General note
        /// mid-session is posted at once. currentAppointment is dereferenced whenever validation
        /// passes, so it must not be null.
        /// </summary>
        public static List<System.ComponentModel.DataAnnotations.ValidationResult> SaveNote(CARDPatientNote note, CARDAppointment currentAppointment, bool makePostAsync = true)
        {
            List<System.ComponentModel.DataAnnotations.ValidationResult> returnResults = Validation.ValidateObject(note);

            if (returnResults.Count == 0)
            {
                SkillsbookRepository.SavePatientNote(note);
                // Unlike SaveClinicNote, the dirty row takes the appointment from
                // note.AppointmentID, not from currentAppointment.
                ServiceType serviceType = SettingsClientManager.AppSettings.ServiceType;
                // make sure we mark this note for posting to server
                SkillsbookRepository.SaveDirtyRow(TableDirtyRow.CreateRow(note.ID, RepositoryTable.Note, serviceType, note.AppointmentID,
                                                                          LoginClientManager.TherapistID, LoginClientManager.UserType, true, 0, note.PatientID));

                // dont post back to server if this is during an active session.
                if (currentAppointment.State != CARDAppointmentState.InProgress || note.NoteType != Skillsbook.Model.NoteTypes.Session) SyncManager.PostChangesAsync(makePostAsync);

                Log.Checkpoint("Patient Note Added");
            }
            return returnResults;
        }
        public static List<System.ComponentModel.DataAnnotations.ValidationResult> SaveSessionNote(CARDPatientNote note, CARDAppointment currentAppointment, bool makePostAsync = true)
        {
            List<System.ComponentModel.DataAnnotations.ValidationResult> returnResults = Validation.ValidateObject(note);

            if (returnResults.Count == 0)
            {


                // Writes through UpdateSessionNote, keyed on the appointment's patient and
                // appointment IDs. No dirty row is recorded and PostChangesAsync is not called.
                SkillsbookRepository.UpdateSessionNote(note, currentAppointment.PatientID, currentAppointment.AppointmentID, Skillsbook.Model.NoteTypes.Session);

                Log.Checkpoint("Patient Session Note Added");
            }
            return returnResults;
        }


        public static CARDNoteRead GetNoteRead(Skillsbook.Model.NoteTypes type, int noteID, int employeeID)
        {
            return SkillsbookRepository.GetNoteRead(type, noteID, employeeID);
        }
        public static void SaveNoteRead(int noteID, int employeeID, Skillsbook.Model.NoteTypes type, bool makePostAsync = true)
        {

            // The read marker is stamped with local DateTime.Now and the logged-in user type.
            var noteReadModel = new CARDNoteRead()
            {
                NoteID = noteID,
                HREmployeeID = employeeID,
                NoteTypeID = type,
                isReadDate = DateTime.Now,
                UserTypeID = (int)LoginClientManager.UserType
            };
            bool saved = SkillsbookRepository.SaveNoteRead(noteReadModel);
            // A dirty row is recorded only when the repository reports the marker saved. It is
            // keyed on noteID, with 0 for both appointment and patient.
            if (saved)
            {
                ServiceType serviceType = SettingsClientManager.AppSettings.ServiceType;
                // make sure we mark this row for posting to server
                SkillsbookRepository.SaveDirtyRow(TableDirtyRow.CreateRow(noteID, RepositoryTable.NoteRead, serviceType, 0,
                                                                          employeeID, LoginClientManager.UserType, true, 0, 0));
            }



            // The post attempt runs whether or not the marker was saved.
            SyncManager.PostChangesAsync(makePostAsync);
            Log.Checkpoint("Note Read Added");
        }

        public static Task<List<CARDPatientNote>> GetSessionNotesForPatientAsync(int patientID, DateTime startRange)
        {
            return Task.Factory.StartNew(() => { return GetSessionNotesForPatient(patientID, startRange); });
        }


        public static List<CARDPatientNote> GetSessionNotesForPatient(int patientID, DateTime scheduledStartTime)
        {
            // Session notes look back one month, not six; a start of 31 March gives a fromDate of
            // 28 or 29 February.
            DateTime fromDate = scheduledStartTime.AddMonths(-1);

            List<CARDPatientNote> returnResult = null;
            UserType userType = LoginClientManager.UserType;

            if (SyncManager.IsOnline)
            {
                Log.WriteLine("Fetching notes from service");
                // The service query is given scheduledStartTime itself, while the cache update and
                // the read below both use the one-month fromDate.
                var notes = ServiceProxy.GetSessionNotes(LoginClientManager.UserContext, patientID, scheduledStartTime);
                if (notes != null)
                {
                    returnResult = ClientModelConverters.ToCARDPatientNotes(notes, userType, Skillsbook.Model.NoteTypes.Session);

                    var patientIDs = new List<int> { patientID };

                    SkillsbookRepository.UpdatePatientNotes(patientIDs, returnResult, fromDate, Skillsbook.Model.NoteTypes.Session);
                }
            }
            else
            {
                Log.WriteLine("OFFLINE - Fetching notes from local repository");
            }
            // read all notes for the patient ID,
            // this has being either locally saved or downloaded from serverside
            var allPatientIDs = new List<int> { patientID };

            // As in the other getters, the result is always the repository's Session notes since
            // fromDate, whether or not the service call ran.
            returnResult = SkillsbookRepository.GetPatientNotes(allPatientIDs, fromDate, Skillsbook.Model.NoteTypes.Session);
            return returnResult;
        }
    }
}
