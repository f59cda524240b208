/*
 * Fetches and saves appointment signatures and authorized-representative names, keeping a local
 * repository in step with a remote service. Reads follow one pattern: when SyncManager reports
 * online, the service reply is converted and written into SkillsbookRepository, and the methods
 * that return data then read it back from the repository, so offline callers get the last synced
 * rows. Writes go to the repository first and add a dirty row, so a background sync can post them
 * later. The Async variants run the synchronous methods as separate tasks. Most repository calls
 * are scoped by the current user type from LoginClientManager.
 */
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CARD.Skillsbook.Core
{
    public class SignatureClientManager
    {
        /// <summary>
        /// Reads only the local repository and never calls the service.
        /// </summary>
        public static CARDSignature GetSignatureLocal(int appointmentID, SignatureType signatureType)
        {
            Log.WriteLine(@"Fetching signature from local repository");
            return SkillsbookRepository.GetLastSignature(appointmentID, LoginClientManager.UserType, signatureType);
        }

        public static Task<CARDSignature> GetSignatureLocalAsync(int appointmentID, SignatureType signatureType)
        {
            // Any exception from the lookup is held by the returned task and surfaces when it is
            // awaited or its Result is read.
            return Task.Factory.StartNew(() =>
            {
                return GetSignatureLocal(appointmentID, signatureType);
            });
        }

        /// <summary>
        /// When online and localOnly is false, the service reply is first merged into the
        /// repository. The filter values are passed unchanged to both the service and the
        /// repository query.
        /// </summary>
        public static List<CARDAppointment> GetMissedSignatureAppointments(SignatureType signatureType, int therapistID, int patientSiteID, int patientID, DateTime cutoff, bool localOnly)
        {
            var userType = LoginClientManager.UserType;

            // A setting of 0 means unset, so the cap falls back to 50; any other value, such as
            // 20, replaces it.
            int maxCount = 50;
            if (SettingsClientManager.AppSettings.MaxNumberOfMissedSignatures != 0)
            {
                maxCount = SettingsClientManager.AppSettings.MaxNumberOfMissedSignatures;
            }

            List<CARDAppointment> missedSignatureAppointments = null;

            if (SyncManager.IsOnline && !localOnly)
            {
                Log.WriteLine(@"Fetching missed signature appointments from service");

                List<Appointment> appointments = ServiceProxy.GetMissedSignatureAppointments(LoginClientManager.UserContext, signatureType, therapistID, patientSiteID, patientID, maxCount, cutoff);

                // A null or empty reply skips the repository update altogether.
                if (appointments != null && appointments.Count > 0)
                {
                    missedSignatureAppointments = ClientModelConverters.ToCARDAppointments(appointments, userType);

                    // UpdateAppointments mark the row as clean so we do not need to post changes.
                    SkillsbookRepository.UpdateAppointments(missedSignatureAppointments, userType, maxCount, cutoff, signatureType, therapistID, patientSiteID, patientID);

                    // IDs are joined for the log line, for example "101,102,105".
                    string appointmentIDs = String.Join(",", appointments.Select(m => m.AppointmentID).ToList());
                    Log.WriteLine(@"Fetched {0} online missed signature appointments ID's {1}", appointments.Count, appointmentIDs);
                }
            }
            else
            {
                if (localOnly)
                    Log.WriteLine(@"Fetching missed signature appointments from local repository");
                else
                    Log.WriteLine(@"OFFLINE - Fetching missed signature appointments from local repository");
            }

            // This read runs on every path, online or offline. The caller always gets the
            // repository's rows, including any just written above.
            missedSignatureAppointments = SkillsbookRepository.GetMissedSignatureAppointments(userType, cutoff, maxCount, signatureType, therapistID, patientSiteID, patientID);

            return missedSignatureAppointments;
        }

        public static Task<List<CARDAppointment>> GetMissedSignatureAppointmentsAsync(SignatureType signatureType, int therapistID, int patientSiteID, int patientID, DateTime cutoff, bool localOnly)
        {
            return Task.Factory.StartNew(() =>
            {
                return GetMissedSignatureAppointments(signatureType, therapistID, patientSiteID, patientID, cutoff, localOnly);
            });
        }

        /// <summary>
        /// Same pattern as above, but there is no local-only switch: the service is called whenever
        /// SyncManager reports online.
        /// </summary>
        public static List<string> GetAuthorizedRepNamesForPatient(int patientSiteID, int patientID, bool isParentOnly)
        {
            var userType = LoginClientManager.UserType;

            // only fetch from service and update the local repository if we are online.
            if (SyncManager.IsOnline)
            {
                Log.WriteLine(String.Format(@"Fetching the names of the authorized representatives for patientSiteID: {0}", patientSiteID));

                List<string> records = ServiceProxy.GetAuthorizedRepNamesForPatient(LoginClientManager.UserContext, patientSiteID, patientID, isParentOnly);

                if (records != null && records.Count > 0)
                {
                    List<CARDAuthorizedRepsForPatient> cardRecords = ClientModelConverters.ToCARDAuthorizedRepsForPatients(records, patientSiteID, patientID, isParentOnly);

                    // update the local repository with the latest data from the server.
                    SkillsbookRepository.UpdateAuthorizedRepNamesForPatient(cardRecords, patientSiteID, patientID, isParentOnly, userType);
                }
            }

            // regardless if we can connect to the server, fetch the data from the local repository.
            return SkillsbookRepository.GetAuthorizedRepNamesForPatient(patientSiteID, patientID, isParentOnly, userType);
        }

        /// <summary>
        /// Makes one service call for all patientIDs, then one repository update per returned
        /// record, keyed by that record's PatientID. Returns nothing and does nothing when offline;
        /// patients missing from the reply are left as they are.
        /// </summary>
        public static void GetAuthorizedRepNamesForAllPatient(int patientSiteID, List<int> patientIDs, bool isParentOnly)
        {
            var userType = LoginClientManager.UserType;

            // only fetch from service and update the local repository if we are online.
            if (SyncManager.IsOnline)
            {
                Log.WriteLine(String.Format(@"Fetching all names of the authorized representatives for patientSiteID: {0}", patientSiteID));

                List<AuthorizeRep> records = ServiceProxy.GetAuthorizedRepNamesForAllPatient(LoginClientManager.UserContext, patientSiteID, patientIDs, isParentOnly);

                if (records != null && records.Count > 0)
                {
                    foreach (var authoRep in records)
                    {
                        List<CARDAuthorizedRepsForPatient> cardRecords = ClientModelConverters.ToCARDAuthorizedRepsForPatients(authoRep.CaregiverName, patientSiteID, authoRep.PatientID, isParentOnly);

                        // update the local repository with the latest data from the server.
                        SkillsbookRepository.UpdateAuthorizedRepNamesForPatient(cardRecords, patientSiteID, authoRep.PatientID, isParentOnly, userType);
                    }
                }
            }
        }

        public static Task<List<string>> GetAuthorizedRepNamesForPatientAsync(int patientSiteID, int patientID, bool isParentOnly)
        {
            return Task.Factory.StartNew(() =>
            {
                return GetAuthorizedRepNamesForPatient(patientSiteID, patientID, isParentOnly);
            });
        }

        /// <summary>
        /// Runs the same query as the final read in GetAuthorizedRepNamesForPatient, without any
        /// service refresh.
        /// </summary>
        public static List<String> RetrieveAuthorizedRepresentativeLocal(int patientSiteID, int patientID, bool isParentOnly)
        {
            Log.WriteLine(@"Fetching authorized representative from local repository");
            var userType = LoginClientManager.UserType;
            return SkillsbookRepository.GetAuthorizedRepNamesForPatient(patientSiteID, patientID, isParentOnly, userType);
        }

        /// <summary>
        /// Saves a new active name that is not a parent or guardian. Unlike the delete below, it
        /// adds no dirty row and starts no sync.
        /// </summary>
        public static void SaveAuthorizedRepNameForPatient(int patientSiteID, string name)
        {
            var userType = LoginClientManager.UserType;

            var authorizedRepresentativeNameForPatient = new CARDAuthorizedRepsForPatient
            {
                PatientSiteID = patientSiteID,
                AuthorizedRepName = name,
                IsActive = true,
                IsParentOrGuardian = false
            };

            // Will create a new row if the authorizedRepresentativeNameForPatient.ID is 0 or
            // Will update the row that matches the authorizedRepresentativeNameForPatient.ID
            SkillsbookRepository.SaveAuthorizedRepNameForPatient(authorizedRepresentativeNameForPatient, userType);
        }

        /// <summary>
        /// Soft delete: the record found by site, patient and name is kept but saved with IsActive
        /// false. If no record matches, nothing is saved, queued, synced or logged.
        /// </summary>
        public static void DeleteAuthorizedRepNameForPatient(int patientSiteID, int patientID, string name)
        {
            var userType = LoginClientManager.UserType;

            CARDAuthorizedRepsForPatient authorizedRepresentativeNameForPatient = SkillsbookRepository.GetAuthorizedRepNameForPatient(patientSiteID, patientID, name, userType);
            if (authorizedRepresentativeNameForPatient != null)
            {
                // Mark the authorized representative name as no longer active
                authorizedRepresentativeNameForPatient.IsActive = false;

                // Will create a new row if the authorizedRepresentativeNameForPatient.ID is 0 or
                // Will update the row that matches the authorizedRepresentativeNameForPatient.ID
                SkillsbookRepository.SaveAuthorizedRepNameForPatient(authorizedRepresentativeNameForPatient, userType);

                // Add dirty row so that missing authorized representative name data is propagated to the server.
                var serviceType = SettingsClientManager.AppSettings.ServiceType;

                // The dirty row carries the saved record's ID and PatientID, so the sync can
                // locate the changed row.
                SkillsbookRepository.SaveDirtyRow(TableDirtyRow.CreateRow(authorizedRepresentativeNameForPatient.ID, RepositoryTable.AuthorizedRepresentativeName, serviceType, 0, LoginClientManager.TherapistID, LoginClientManager.UserType, true, 0, authorizedRepresentativeNameForPatient.PatientID));

                // The call is not awaited, so this method returns without waiting for the post to
                // finish.
                SyncManager.PostChangesAsync(true);

                Log.WriteLine("Deleted authorized representative: " + name);
            }
        }

        /// <summary>
        /// For each signature, sets the appointment's capture flag, saves the appointment and then
        /// saves the signature with a dirty row. ParentOrGuardian sets the
        /// authorized-representative flag; any other type sets the therapist flag. Throws on a null
        /// list, or at the first signature whose appointment is missing; signatures handled before
        /// that stay saved.
        /// </summary>
        public static void SaveMissedSignatures(SignatureType signatureType, List<CARDSignature> signatures)
        {
            if (signatures == null)
                throw new ApplicationException("SavedMissedSignatures() signatures is null");

            foreach (var signature in signatures)
            {
                var appointment = SkillsbookRepository.GetAppointment(signature.AppointmentID, LoginClientManager.UserType);

                if (appointment == null)
                    throw new ApplicationException("SavedMissedSignatures() appointment is null");

                if (signatureType == SignatureType.ParentOrGuardian)
                {
                    appointment.IsAuthorizedRepresentativeSignatureCaptured = true;
                }
                else
                {
                    appointment.IsTherapistSignatureCaptured = true;
                }

                AppointmentClientManager.SaveAppointmentComplete(appointment, false);
                SaveSignature(signature);
            }

            Log.Checkpoint("Missed Signatures Captured");
        }

        /// <summary>
        /// With addDirtyRow false, the signature is stored locally only and nothing is queued for
        /// the server.
        /// </summary>
        public static void SaveSignature(CARDSignature signature, bool addDirtyRow = true)
        {
            SkillsbookRepository.SaveSignature(signature);

            if (addDirtyRow)
            {
                var serviceType = SettingsClientManager.AppSettings.ServiceType;

                // Add an entry to the dirty row so background sync can send the data to the server.
                SkillsbookRepository.SaveDirtyRow(TableDirtyRow.CreateRow(signature.ID, RepositoryTable.Signature, serviceType, signature.AppointmentID, LoginClientManager.TherapistID, LoginClientManager.UserType, true, 0, 0));
            }
        }

        public static void CleanupSignatures(DateTime deleteOlderThanDate)
        {
            int numDeleted = SkillsbookRepository.DeleteSignatures(deleteOlderThanDate);
            Log.WriteLine(@"{0} old signatures removed", numDeleted);
        }

        /// <summary>
        /// Any exception is logged and not rethrown. The finally block dismisses the blocking
        /// message on both success and failure. A null task, returned when there is no appointment,
        /// is skipped rather than awaited.
        /// </summary>
        public async static Task RetrieveMissedSignaturesAndLogAsync(CARDAppointment appointment, bool showHUD)
        {
            try
            {
                if (showHUD)
                    MessageManager.ShowBlockingMessage("Retrieving Missed Signatures...");

                var retrieveSignaturesTask = RetrieveMissedSignaturesAsync(appointment);
                if (retrieveSignaturesTask != null)
                    await retrieveSignaturesTask;

            }
            catch (Exception e)
            {
                Log.WriteLine("LoadAppointmentsAsync Error", e, false);
            }
            finally
            {
                if (showHUD)
                    MessageManager.DismissBlockingMessage();
            }
        }

        /// <summary>
        /// Returns null when currentAppointment is null, so callers must check before awaiting. The
        /// cutoff is midnight at the start of tomorrow: run on the 5th, it is 00:00 on the 6th.
        /// </summary>
        public static Task RetrieveMissedSignaturesAsync(CARDAppointment currentAppointment)
        {
            Task task = null;

            // Lets only do this if we have a current appointment since we do not as who is missing signatures
            if (currentAppointment != null)
            {
                // TaskScheduler.FromCurrentSynchronizationContext throws InvalidOperationException
                // on a thread with no synchronization context. Otherwise the continuation runs
                // back on that context.
                task = Task.Factory.StartNew(() =>
                {
                    return GetMissedSignatureAppointments(SignatureType.ParentOrGuardian, 0, currentAppointment.PatientSiteID, currentAppointment.PatientID, DateTime.Today.AddDays(1), false);
                }
                ).ContinueWith((t) =>
                {
                    List<CARDAppointment> missedSignatureAppointments = new List<CARDAppointment>();

                    // Logs the inner exception and rethrows the AggregateException, which faults
                    // the task returned to the caller.
                    if (t.Exception != null)
                    {
                        Log.WriteLine("LoadMissedSignaturesAsync Error", t.Exception.InnerException, true);
                        throw t.Exception;
                    }

                    missedSignatureAppointments = t.Result;

                    // Each distinct therapist ID is requested once, and that profile fetch is not
                    // awaited.
                    if (missedSignatureAppointments.Count > 0)
                    {
                        // Get a distinct list of therapists ID that are needed to look up from the server
                        var therapistIDs = missedSignatureAppointments.Select(a => a.TherapistID).Distinct().ToList();

                        // Get the missing profiles from the server
                        ProfileClientManager.GetProfilesAsync(therapistIDs);
                    }
                    else
                        missedSignatureAppointments = null;
                },
                TaskScheduler.FromCurrentSynchronizationContext());
            }

            return task;
        }

        /// <summary>
        /// ParentOrGuardian shows the configured parent caption; every other type shows
        /// "Therapist".
        /// </summary>
        public static string SignatureTypeDisplayName(SignatureType signatureType)
        {
            return signatureType == SignatureType.ParentOrGuardian
                    ? SettingsClientManager.AppSettings.ParentCaption
                    : @"Therapist";
        }

        /// <summary>
        /// Keeps the online appointments, orders those also found offline first, and drops
        /// offline-only ones; matching uses CARDAppointment equality. Online {A,B,C} and offline
        /// {B,D} give common {B} and online-only {A,C}, so the result is [B,A,C].
        /// </summary>
        private static List<CARDAppointment> compareData(List<CARDAppointment> OnlineAppointments, List<CARDAppointment> OffLineAppointments)
        {
            IEnumerable<CARDAppointment> onlineOnly = OnlineAppointments.Except(OffLineAppointments);
            IEnumerable<CARDAppointment> common = OnlineAppointments.Intersect(OffLineAppointments);

            return common.Union(onlineOnly).ToList();
        }
    }
}
