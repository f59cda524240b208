/*
 * Runs the client side of an appointment's life: it decides whether a visit may start or needs a
 * timing reason, stamps the actual start and stop times, and moves the state through InProgress,
 * Stopped, CompletedUnposted, Cancelled and Completed. Most state changes go through the private
 * SaveAppointment. It records the current appointment ID in application settings, saves any
 * signatures, writes the row to the local repository, queues a dirty row and, unless the save is
 * local-only, posts changes through SyncManager. Appointment lists and day stats are fetched from
 * the service only when online and not syncing; they are stored locally and then read back from
 * the local repository. The static AppointmentUpdated event is raised after saves, completions and
 * resets so listeners can refresh.
 */
using CARD.Core.Model;
using CARD.Skillsbook.Model;
using Newtonsoft.Json;
using ServiceStack.Web;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using static CARD.Core.Model.SessionStateLog;
using static CARD.Skillsbook.Core.SkillsbookRepository;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// Every member is static, so there is no per-instance state. The only shared state is the
    /// AppointmentUpdated event, together with the settings and login values it reads from other
    /// managers.
    /// </summary>
    public class AppointmentClientManager
    {
        /// <summary>
        /// Raised by OnAppointmentUpdated with a null sender. For non-NPA users the private
        /// SaveAppointment raises it. For NPA users only CompleteAppointment raises it. A
        /// completion therefore raises it exactly once for either kind of user.
        /// </summary>
        public static event EventHandler AppointmentUpdated;

        /// <summary>
        /// Compares calendar dates only, using local DateTime.Now, so the time of day never
        /// matters. Example: an appointment scheduled at 23:00 today can be started at 06:00 today;
        /// one scheduled for tomorrow returns false for every user.
        /// </summary>
        public static bool CanStartAppointment(CARDAppointment appointment)
        {
            // Only NPA users may start an appointment whose date is already past.
            if (SettingsClientManager.AppSettings.IsNPAUser && appointment.ScheduledStartTime.Date < DateTime.Now.Date)
                return true;

            return (appointment.ScheduledStartTime.Date == DateTime.Now.Date);
        }

        /// <summary>
        /// Returns false whenever the setting is off. Otherwise it checks four gaps: scheduled
        /// start against actual and audit start, and scheduled end against actual and audit end. A
        /// reason is required if any gap reaches the grace minutes. Each gap is absolute and
        /// truncated to whole minutes, so early and late count alike. Example: with grace 10 and
        /// scheduled 9:00, an actual start of 9:10:59 gives 10.98, truncated to 10, so a reason is
        /// required; 9:09:59 truncates to 9 and does not.
        /// </summary>
        public static bool IsReasonRequiredForNotBeingOnSchedule(CARDAppointment appointment)
        {
            var isReasonRequired = false;
            if (SettingsClientManager.AppSettings.ReasonRequiredWhenTherapistNotOnTime)
            {
                var graceMinutes = SettingsClientManager.AppSettings.TherapistNotOnTimeGraceMinutes;
                isReasonRequired = (Math.Truncate(Math.Abs((appointment.ScheduledStartTime - appointment.ActualStartTime).TotalMinutes)) >= graceMinutes) ||
                                            (Math.Truncate(Math.Abs((appointment.ScheduledStartTime - appointment.ActualStartTimeAudit).TotalMinutes)) >= graceMinutes) ||
                                            (Math.Truncate(Math.Abs((appointment.ScheduledEndTime - appointment.ActualEndTime).TotalMinutes)) >= graceMinutes) ||
                                            (Math.Truncate(Math.Abs((appointment.ScheduledEndTime - appointment.ActualEndTimeAudit).TotalMinutes)) >= graceMinutes);
            }
            return isReasonRequired;
        }

        /// <summary>
        /// Order matters. The start is stamped and saved as InProgress before any supporting data
        /// loads, so the in-progress ID is already in settings while missed signatures and lessons
        /// are fetched. The save is local-only here, so nothing is posted to the service at start.
        /// </summary>
        public static async Task<CARDAppointment> StartAppointment(CARDAppointment appointment)
        {
            MessageManager.ShowBlockingMessage("Downloading Appointment Data...");

            var startTime = DateTime.Now;
            // Keeps the appointment's own date but takes the current wall-clock time. A session
            // started on a later day, which NPA users may do, is therefore recorded on its
            // scheduled date. Example: an appointment dated day D and started at 14:05:30 on day
            // D+1 gets ActualStartTime D 14:05:30. The unaltered clock value goes to
            // ActualStartTimeAudit.
            appointment.ActualStartTime = new DateTime(appointment.Date.Year, appointment.Date.Month, appointment.Date.Day,
                                                       startTime.Hour, startTime.Minute, startTime.Second, startTime.Millisecond);
            // A DateTime built from components like this has Kind Unspecified, which this line
            // logs next to the value.
            Log.WriteLine("ActualStartTime: {0}, kind: {1}", appointment.ActualStartTime, appointment.ActualStartTime.Kind);
            appointment.ActualStartTimeAudit = startTime;
            appointment.State = CARDAppointmentState.InProgress;
            // localOnly true puts false into the dirty row flag and skips
            // SyncManager.PostChangesAsync.
            SaveAppointment(appointment, null, null, true);

            // Behavior counters for the patient are cleared before lesson and behavior data is
            // loaded below.
            BehaviorClientManager.ResetPatientBehaviorStats(appointment.PatientID);
            if (SettingsClientManager.AppSettings.ShowMissedSignatureScreen)
            {
                // Missed signatures are fetched and logged before lessons load, and only when that
                // screen is enabled.
                await SignatureClientManager.RetrieveMissedSignaturesAndLogAsync(appointment, false);
            }

            // Lessons and behaviors load if any worksheet or the side bar is enabled. With all of
            // them off, the appointment starts without that data.
            if (SettingsClientManager.AppSettings.ShowDttWorksheet || SettingsClientManager.AppSettings.ShowNetSdWorksheet || SettingsClientManager.AppSettings.ShowNetExemplarWorksheet
                || SettingsClientManager.AppSettings.ShowTadWorksheet || SettingsClientManager.AppSettings.ShowExemplarGeneralizationWorksheet
                || SettingsClientManager.AppSettings.ShowSideBar)
            {
                await LessonClientManager.LoadLessonAndBehaviorsAsync(appointment, false);
            }

            Log.Checkpoint("Appointment Started");
            MessageManager.Dismiss(NotificationMessageType.BlockingHUDMessage);
            return appointment;
        }

        /// <summary>
        /// The end time is built from the scheduled end's date plus the current clock time,
        /// mirroring StartAppointment, and the raw clock value is kept in ActualEndTimeAudit. The
        /// repository write happens only when the signature screen is shown, and it runs while
        /// State still holds its previous value. Stopped is set afterwards on the returned object
        /// only, with no dirty row or post.
        /// </summary>
        public static CARDAppointment StopAppointment(CARDAppointment appointment)
        {
            var stopTime = DateTime.Now;
            appointment.ActualEndTime = new DateTime(appointment.ScheduledEndTime.Year, appointment.ScheduledEndTime.Month, appointment.ScheduledEndTime.Day,
                                                       stopTime.Hour, stopTime.Minute, stopTime.Second, stopTime.Millisecond);
            appointment.ActualEndTimeAudit = stopTime;
            if (SettingsClientManager.AppSettings.ShowSignatureScreen) SkillsbookRepository.SaveAppointment(appointment);
            appointment.State = CARDAppointmentState.Stopped;
            Log.Checkpoint("Appointment Stopped");
            var message = "Stopped appointment Time - "
                          + "AppointmentId : " + appointment.AppointmentID.ToString()
                          + " PatientID : " + appointment.PatientID.ToString()
                          + " ActualEndTime : " + appointment.ActualEndTime.ToString()
                          + " AuditTime : " + appointment.ActualEndTimeAudit.ToString();
            Log.WriteLine(message);
            return appointment;
        }

        /// <summary>
        /// Marks the appointment CompletedUnposted and saves it with both signatures, posting the
        /// change. It then posts lesson trial data and behavior data, each only when the matching
        /// settings allow. Last, it stamps and queues the session note.
        /// </summary>
        public static void CompleteAppointment(CARDAppointment appointment,
                                               CARDSignature authorizedRepresentativeSignature,
                                               CARDSignature therapistSignature)
        {
            appointment.State = CARDAppointmentState.CompletedUnposted;
            SaveAppointment(appointment, authorizedRepresentativeSignature, therapistSignature, false);

            if (SettingsClientManager.AppSettings.IsNPAUser)
            {
                // Non-NPA users already got the event from SaveAppointment, so it is raised here
                // only for NPA users.
                OnAppointmentUpdated();
            }


            Log.Checkpoint("Appointment Completed");
            // Trials, exemplars and mand notes are posted if any worksheet or mands are enabled.
            // This list differs from the one in StartAppointment: it includes ShowMands and not
            // ShowSideBar.
            if (SettingsClientManager.AppSettings.ShowDttWorksheet || SettingsClientManager.AppSettings.ShowNetSdWorksheet || SettingsClientManager.AppSettings.ShowNetExemplarWorksheet || SettingsClientManager.AppSettings.ShowExemplarGeneralizationWorksheet ||
                SettingsClientManager.AppSettings.ShowTadWorksheet || SettingsClientManager.AppSettings.ShowMands)
                LessonClientManager.PostTrialsAndExemplarsAndMandNotes(appointment.AppointmentID, true);

            // Behavior data is posted only for appointment types that have a patient.
            if (SettingsClientManager.AppSettings.ShowBehaviors && appointment.AppointmentTypeHasPatient)
            {
                BehaviorClientManager.PostAllBehaviorInformation(appointment.AppointmentID, true);
            }
            // The note is looked up by patient and appointment with the Session note type. When
            // none is found, the note step is skipped.
            var sessionNote = SkillsbookRepository.getSessionNote(appointment.PatientID, appointment.AppointmentID, CARD.Skillsbook.Model.NoteTypes.Session);
            if (sessionNote != null)
            {
                // Uses ActualEndTime as set by StopAppointment, not the audit clock value.
                sessionNote.SessionEndTime = appointment.ActualEndTime.ToString();
                PatientNotesClientManager.SaveSessionNote(sessionNote, appointment, true);
                ServiceType serviceType = SettingsClientManager.AppSettings.ServiceType;
                // The note's dirty row passes true and customer ID 0, and carries the note's own
                // appointment and patient IDs.
                SkillsbookRepository.SaveDirtyRow(TableDirtyRow.CreateRow(sessionNote.ID, RepositoryTable.Note, serviceType, sessionNote.AppointmentID, LoginClientManager.TherapistID, LoginClientManager.UserType, true, 0, sessionNote.PatientID));
            }

        }

        /// <summary>
        /// Cancelled is neither InProgress nor Stopped, so this save clears the in-progress ID in
        /// settings and posts the change.
        /// </summary>
        public static void CancelAppointment(CARDAppointment appointment, int cancellationReasonID)
        {
            appointment.State = CARDAppointmentState.Cancelled;
            appointment.CancellationReasonID = cancellationReasonID;
            SaveAppointment(appointment, null, null, false);
        }

        /// <summary>
        /// The range starts at day exactly as passed and ends 24 hours later; any time component in
        /// day is kept. fetchLocally defaults to false, so the service is tried when online.
        /// </summary>
        public static List<CARDAppointment> GetAppointmentsForDay(DateTime day, bool fetchLocally = false)
        {
            var dayStart = day;
            var dayEnd = dayStart.AddDays(1);

            return GetAppointmentsForRange(dayStart, dayEnd, fetchLocally);
        }

        public static Task<List<CARDAppointment>> GetAppointmentsForDayAsync(DateTime day, bool fetchLocally)
        {
            // Runs the synchronous fetch on a thread-pool task.
            return Task.Factory.StartNew(() => GetAppointmentsForDay(day, fetchLocally));
        }

        /// <summary>
        /// With fetchLocally false, the service call runs only for its side effects: refreshing the
        /// local repository and writing request logs. Its returned list is then replaced by the
        /// repository query. The result therefore always comes from local storage, whether the
        /// service call succeeded, failed or was skipped.
        /// </summary>
        public static List<CARDAppointment> GetAppointmentsForRange(DateTime dayStart, DateTime dayEnd, bool fetchLocally)
        {
            var therapistID = LoginClientManager.TherapistID;
            var userType = LoginClientManager.UserType;

            List<CARDAppointment> cardAppointments = null;
            if (!fetchLocally)
            {
                cardAppointments = GetAppointmentsForRangeService(dayStart, dayEnd);
            }

            cardAppointments = SkillsbookRepository.GetAppointmentsForEmployeeAndDayRange(therapistID, userType, dayStart, dayEnd);

            return cardAppointments;
        }

        public static Task<List<CARDAppointment>> GetAppointmentsForRangeAsync(DateTime dayStart, DateTime dayEnd, bool fetchLocally)
        {
            return Task.Factory.StartNew(() => GetAppointmentsForRange(dayStart, dayEnd, fetchLocally));
        }

        public static List<CARDAppointment> GetAppointmentsLocally(List<int> appointmentIDs)
        {
            return SkillsbookRepository.GetAppointments(appointmentIDs, LoginClientManager.UserType);
        }

        /// <summary>
        /// SingleOrDefault returns null when there is no match and throws when more than one row
        /// comes back. Any exception, including that one, is written to the console and the lookup
        /// falls back to SkillsbookRepository.GetAppointment.
        /// </summary>
        public static CARDAppointment GetAppointmentLocally(int appointmentID)
        {
            try
            {
                var appointmentIDs = new List<int>() { appointmentID };
                var appointmentList = GetAppointmentsLocally(appointmentIDs);
                return appointmentList.SingleOrDefault();
            }
            catch(Exception ex)
            {
                Console.WriteLine("GetAppointmentLocally" + ex?.ToString());
                return SkillsbookRepository.GetAppointment(appointmentID, LoginClientManager.UserType);
            }
        }

        /// <summary>
        /// Returns the converted service list, or null when offline, syncing or when the service
        /// returns null. In every case it saves one RequestLog per whole day in the range.
        /// </summary>
        private static List<CARDAppointment> GetAppointmentsForRangeService(DateTime dayStart, DateTime dayEnd)
        {
            var therapistID = LoginClientManager.TherapistID;
            var userType = LoginClientManager.UserType;

            List<CARDAppointment> cardAppointments = null;
            var status = RequestStatus.Offline;

            // Days takes only the whole-day part of the span. Example: a seven-day span gives
            // offsets 0 to 6, which are seven dates starting at dayStart.Date. A span shorter than
            // 24 hours gives zero days and no logs.
            var daySpan = dayEnd.Subtract(dayStart).Days;
            var firstDay = dayStart.Date;
            var daysInRange = Enumerable.Range(0, daySpan)
                                        .Select(offset => firstDay.AddDays(offset));

            if (SyncManager.IsOnline && !SyncManager.IsSyncing)
            {
                Log.WriteLine("Fetching appointments from service");
                // Both bounds are passed with the time stripped.
                var appointments = ServiceProxy.GetAppointmentsForDayRange(LoginClientManager.UserContext, dayStart.Date, dayEnd.Date, 15);
                if (appointments != null)
                {
                    cardAppointments = ClientModelConverters.ToCARDAppointments(appointments, LoginClientManager.UserType);
                    // Exemplar templates come nested in the service appointments and are stored
                    // per patient before the appointment list is written for the range.
                    foreach (var appointment in appointments)
                    {
                        if (appointment.patientExemplarTemplates != null)
                        {
                            var templates = ClientModelConverters.ToCARDPatientExemplarTemplates(appointment.patientExemplarTemplates);
                            SkillsbookRepository.UpdatePatientExemplarTemplates(templates, appointment.PatientID);
                        }
                    }
                    SkillsbookRepository.UpdateAppointmentsForDayRange(cardAppointments, therapistID, userType, dayStart, dayEnd);
                    Log.WriteLine("Fetched {0} appointments", cardAppointments.Count);
                    status = RequestStatus.ServiceCallSuccessful;
                }
                else
                {
                    status = RequestStatus.ServiceCallFailed;
                }
            }
            else
            {
                // Status comes from the sync manager state instead of the Offline initial value.
                // It is also used when the service was skipped because a sync was running.
                status = RequestLog.GetSyncManagerStatus();
                if (SyncManager.IsSyncing) Log.WriteLine("SYNCING - Fetching appointments from local repository");
                else Log.WriteLine("OFFLINE - Fetching appointments from local repository");
            }

            IEnumerable<RequestLog> logs;
            if (status == RequestStatus.ServiceCallSuccessful)
            {
                // This is a left join of days to appointments matched by scheduled start date.
                // DefaultIfEmpty yields one null for a day with no appointments, so that day still
                // forms a group; the count then excludes the null. Example: three appointments on
                // the first day and none on the second give logs with ItemsReturned 3 and 0.
                // Appointments dated outside the range are not counted.
                logs = daysInRange.SelectMany(d => cardAppointments.Where(ca => ca.ScheduledStartTime.Date == d).DefaultIfEmpty(), (d, a) => new { d, a })
                                  .GroupBy(a => a.d, a => a.a)
                                  .Select(g => new RequestLog
                                  {
                                      TherapistID = therapistID,
                                      UserType = LoginClientManager.UserType,
                                      ItemsReturned = g.Count(i => (i != null)),
                                      EntityDateUtc = g.Key,
                                      EntityType = RequestEntityType.Appointment,
                                      RequestDateUtc = DateTime.UtcNow,
                                      Status = RequestStatus.ServiceCallSuccessful
                                  });
            }
            else
            {
                // When the service failed or was skipped, each day is logged with zero items and
                // the status chosen above.
                logs = daysInRange.Select(d => new RequestLog
                {
                    TherapistID = therapistID,
                    UserType = LoginClientManager.UserType,
                    ItemsReturned = 0,
                    EntityDateUtc = d,
                    EntityType = RequestEntityType.Appointment,
                    RequestDateUtc = DateTime.UtcNow,
                    Status = status
                });
            }

            // ToList runs the deferred query once, so each RequestDateUtc is taken here; each log
            // is then saved on its own.
            var logList = logs.ToList();
            logList.ForEach(t => SkillsbookRepository.SaveRequestLog(t));

            return cardAppointments;
        }

        /// <summary>
        /// Returns the first in-progress appointment in the order the repository gives, or null
        /// when there are none.
        /// </summary>
        public static CARDAppointment GetLastInProgressAppointment()
        {
            var therapistID = LoginClientManager.TherapistID;
            var userType = LoginClientManager.UserType;

            var appointments = SkillsbookRepository.GetInProgressAppointments(therapistID, userType);

            return appointments.FirstOrDefault();
        }

        /// <summary>
        /// Needs the service. A null response is logged and returned as null, and nothing is
        /// stored. On success, templates are saved for the patient and the appointment is stored as
        /// new. No dirty row is queued and no event is raised here.
        /// </summary>
        public static CARDAppointment CreateAppointment(int patientID,
                                                        DateTime scheduledStartTime,
                                                        DateTime scheduledEndTime)
        {
            var appointment = ServiceProxy.CreateAppointment(  LoginClientManager.UserContext,
                                                                    patientID,
                                                                    LoginClientManager.TherapistID,
                                                                    scheduledStartTime,
                                                                    scheduledEndTime);
            if (appointment == null)
            {
                Log.WriteLine("Error while creating appointment. Null response received from service. patientID: {0} therapistID: {1}  scheduledStartTime: {2}, scheduledEndTime: {3}",
                              patientID, LoginClientManager.TherapistID, scheduledStartTime.ToString("s"), scheduledEndTime.ToString("s"));
                return null;
            }

            var cardAppointment = ClientModelConverters.ToCARDAppointment(appointment, LoginClientManager.UserType);

            if (appointment.patientExemplarTemplates != null)
            {
                var templates = ClientModelConverters.ToCARDPatientExemplarTemplates(appointment.patientExemplarTemplates);
                SkillsbookRepository.UpdatePatientExemplarTemplates(templates, patientID);
            }
            SkillsbookRepository.SaveNewAppointment(cardAppointment);

            return cardAppointment;
        }

        /// <summary>
        /// Public entry without signatures. makePostAsync only matters when localOnly is false,
        /// where it is passed to SyncManager.PostChangesAsync.
        /// </summary>
        public static int SaveAppointment(CARDAppointment appointment, bool localOnly, bool makePostAsync = true)
        {
            return SaveAppointment(appointment, null, null, localOnly, makePostAsync);
        }

        /// <summary>
        /// Steps run in this order: the settings ID, the signatures (given this appointment's ID
        /// and UserType), the signature-captured flag, the appointment row, the dirty row, the
        /// event, and the post. Returns the appointment's own ID unchanged.
        /// </summary>
        private static int SaveAppointment(CARDAppointment appointment,
                                  CARDSignature parentSignature,
                                  CARDSignature therapistSignature,
                                  bool localOnly,
                                  bool makePostAsync = true)
        {
            // Both InProgress and Stopped keep the appointment recorded as current. Every other
            // state, including CompletedUnposted and Cancelled, clears it.
            if (appointment.State == CARDAppointmentState.InProgress || appointment.State == CARDAppointmentState.Stopped)
            {
                SettingsClientManager.AppSettings.CurrentInProgressAppointmentID = appointment.AppointmentID;
            }
            else
            {
                SettingsClientManager.AppSettings.CurrentInProgressAppointmentID = null;
            }
            // Settings are written on every call, even when the ID did not change.
            SettingsClientManager.SaveApplicationSettings(SettingsClientManager.AppSettings);

            if (parentSignature != null)
            {
                parentSignature.AppointmentID = appointment.AppointmentID;
                parentSignature.UserType = appointment.UserType;
                SignatureClientManager.SaveSignature(parentSignature, false);
            }
            if (therapistSignature != null)
            {
                therapistSignature.AppointmentID = appointment.AppointmentID;
                therapistSignature.UserType = appointment.UserType;
                SignatureClientManager.SaveSignature(therapistSignature, false);
            }

            // Only on completion with the signature screen shown. The flag reflects whether a
            // representative signature was passed to this call, so completing without one sets it
            // false.
            if (appointment.State == CARDAppointmentState.CompletedUnposted && SettingsClientManager.AppSettings.ShowSignatureScreen)
            {
                appointment.IsAuthorizedRepresentativeSignatureCaptured = parentSignature != null;
            }

            SkillsbookRepository.SaveAppointment(appointment);

            ServiceType serviceType = SettingsClientManager.AppSettings.ServiceType;
            // The appointment ID fills both the row ID and the appointment ID. The sync flag is
            // the inverse of localOnly.
            SkillsbookRepository.SaveDirtyRow(TableDirtyRow.CreateRow(appointment.AppointmentID,
                                                                      RepositoryTable.Appointment,
                                                                      serviceType,
                                                                      appointment.AppointmentID,
                                                                      appointment.TherapistID,
                                                                      appointment.UserType,
                                                                      !localOnly,
                                                                      appointment.CustomerID,
                                                                      appointment.PatientID));
            // For NPA users the event is left to CompleteAppointment. Start, cancel and
            // therapist-note saves therefore raise nothing for them.
            if (!SettingsClientManager.AppSettings.IsNPAUser)
            {
                OnAppointmentUpdated();
            }

            if (!localOnly)
            {
                SyncManager.PostChangesAsync(makePostAsync);
            }

            return appointment.AppointmentID;
        }

        /// <summary>
        /// Sets Completed and writes only the repository row: settings, dirty rows and posting are
        /// untouched. The event fires for every user type.
        /// </summary>
        public static void SaveAppointmentComplete(CARDAppointment cardAppointment, bool refreshAppointmentData = true)
        {
            cardAppointment.State = CARDAppointmentState.Completed;

            SkillsbookRepository.SaveAppointment(cardAppointment);

            OnAppointmentUpdated();
        }

        /// <summary>
        /// Works only when online and not syncing, and otherwise returns false. It loads the day's
        /// appointments, which also refreshes the local store, and asks the service to reset them
        /// by ID. Only if that returns true does it delete the local trial, behavior, signature,
        /// selection and mand data and the pending dirty rows for those IDs. The event is raised
        /// whenever the online branch runs, even if the service reset failed.
        /// </summary>
        public static bool ResetAppointmentsForDay(DateTime day)
        {
            var userType = LoginClientManager.UserType;
            var reset = false;
            if (SyncManager.IsOnline && !SyncManager.IsSyncing)
            {
                var serviceType = SettingsClientManager.AppSettings.ServiceType;
                // Reads back from the local repository. An empty day sends an empty ID list to the
                // service.
                var appointments = GetAppointmentsForDay(day);

                var appointmentIDs = appointments.Select(a => a.AppointmentID).ToList();
                Log.WriteLine("Resetting appointments using service");
                reset = ServiceProxy.ResetAppointments(LoginClientManager.UserContext, appointmentIDs);
                if (reset)
                {
                    // Trials and signatures are deleted using each appointment's own UserType; the
                    // other per-appointment deletions use the logged-in UserType.
                    appointments.ForEach(a => SkillsbookRepository.DeletePatientTrials(a.AppointmentID, a.UserType));
                    appointments.ForEach(a => SkillsbookRepository.DeletePatientTrialNotes(a.AppointmentID, userType));

                    var patientIDs = appointments.Select(a => a.PatientID).ToList();

                    // Behaviors and behavior notes are deleted by patient ID, not by appointment
                    // ID.
                    SkillsbookRepository.DeletePatientBehaviors(patientIDs);
                    SkillsbookRepository.DeletePatientBehaviorNotes(patientIDs);
                    appointments.ForEach(a => SkillsbookRepository.DeletePatientBehaviorData(a.AppointmentID, userType));
                    appointments.ForEach(a => SkillsbookRepository.DeletePatientBehaviorDataSummary(a.AppointmentID, userType));

                    appointments.ForEach(a => SkillsbookRepository.DeleteSignatures(a.AppointmentID, a.UserType));

                    // Appointment dirty rows are filtered by user type, and the signature rows
                    // below are not. Both are then narrowed to the reset appointment IDs.
                    var dirtyAppointments = SkillsbookRepository.GetDirtyRows(RepositoryTable.Appointment, serviceType, userType);
                    foreach (var dirtyAppointment in dirtyAppointments)
                    {
                        if (appointmentIDs.Contains(dirtyAppointment.AppointmentID))
                        {
                            SkillsbookRepository.DeleteDirtyRow(dirtyAppointment);
                        }
                    }
                    // Likewise only the reset appointments' pending signature rows are dropped.
                    var dirtyRows = SkillsbookRepository.GetDirtyRows(RepositoryTable.Signature, serviceType);
                    foreach (var dirtyRow in dirtyRows)
                    {
                        if (appointmentIDs.Contains(dirtyRow.AppointmentID))
                        {
                            SkillsbookRepository.DeleteDirtyRow(dirtyRow);
                        }
                    }

                    // NetSD selections are cleared by saving an empty list, and DTT selections are
                    // removed, before the stored selected items are deleted.
                    appointments.ForEach(a => LessonClientManager.UpdateSelectedItemsForAppointmentLocally(new List<int>(), a.AppointmentID, SelectionType.NetSD));
                    appointments.ForEach(a => LessonClientManager.DeleteDttSelectionForAppointmentLocally(a.AppointmentID));

                    appointments.ForEach(a => SkillsbookRepository.DeleteSelectedItemsForAppointment(a.AppointmentID, userType));

                    appointments.ForEach(a => SkillsbookRepository.DeletePatientMandNotes(a.AppointmentID, userType));
                    Log.WriteLine("Appointments reset");

                }

               
                OnAppointmentUpdated();

            }
            else
            {
                if (SyncManager.IsSyncing) Log.WriteLine("SYNCING - Did not reset appointments.");
                else Log.WriteLine("OFFLINE - Did not reset appointments.");
            }

            return reset;
        }

        public static Task<bool> ResetAppointmentsForDayAsync(DateTime day)
        {
            // Runs the synchronous reset on a thread-pool task.
            return Task.Factory.StartNew(() => ResetAppointmentsForDay(day));
        }

        public static List<ValidationResult> SaveTherapistNote(CARDAppointment appointment)
        {
            // Only the five named properties are validated. If any fails, nothing is saved and the
            // results are returned to the caller.
            var validationResults = Validation.ValidateObject(appointment, "MileageDriven", "DriveTime", "DriveTimeNotes", "MileageNotes", "AppointmentIssue");
            if (validationResults.Count == 0)
            {
                // The note is posted only once the appointment is Completed or CompletedUnposted;
                // before that it is saved locally and synced with a later save.
                var localOnly = appointment.State != CARDAppointmentState.Completed
                             && appointment.State != CARDAppointmentState.CompletedUnposted;
                SaveAppointment(appointment, null, null, localOnly);
                Log.Checkpoint("Therapist Notes Saved");

                if (!string.IsNullOrEmpty(appointment.AppointmentIssue))
                {
                    Log.WriteLine("Issue added: " + appointment.AppointmentIssue);
                }
            }
            return validationResults;
        }

        /// <summary>
        /// Follows the same pattern as appointment fetching. When online and not syncing, the
        /// service result refreshes the stored stats for the range. The returned list is always
        /// read from the repository afterwards. The offline log text is also used while syncing.
        /// </summary>
        public static List<CARDAppointmentDayStats> GetAppointmentDayStatsForRange(DateTime dayStart, DateTime dayEnd)
        {
            List<CARDAppointmentDayStats> cardAppointmentDayStats = null;
            if (SyncManager.IsOnline && !SyncManager.IsSyncing)
            {
                Log.WriteLine("Fetching appointment day stats from service");
                var appointmentDayStats = ServiceProxy.GetAppointmentDayStats(LoginClientManager.UserContext, dayStart, dayEnd);
                if (appointmentDayStats != null)
                {
                    cardAppointmentDayStats = ClientModelConverters.ToCARDAppointmentDayStats(appointmentDayStats, LoginClientManager.TherapistID, LoginClientManager.UserType);
                    SkillsbookRepository.UpdateAppointmentDayStatsForDayRange(cardAppointmentDayStats,
                                                                     LoginClientManager.TherapistID,
                                                                     LoginClientManager.UserType,
                                                                     dayStart,
                                                                     dayEnd);
                }
            }
            else
            {
                Log.WriteLine("OFFLINE - Fetching appointments day stats local repository");
            }

            cardAppointmentDayStats = SkillsbookRepository.GetAppointmentDayStatsForTherapistAndDayRange(LoginClientManager.TherapistID, LoginClientManager.UserType, dayStart, dayEnd);
            return cardAppointmentDayStats;
        }

        private static void OnAppointmentUpdated()
        {
            // The event is static, so it is raised with a null sender.
            if (AppointmentUpdated != null)
            {
                AppointmentUpdated(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fetches the seven days after day, from day+1 at midnight to day+8 at midnight, straight
        /// from the service. Returns true only when the service returned a list; offline, syncing
        /// or a null response gives false.
        /// </summary>
        public static bool PrefetchAppointments(DateTime day)
        {
            var dayStart = day.Date.AddDays(1);
            var dayEnd = dayStart.AddDays(7);
            var cardAppointments = GetAppointmentsForRangeService(dayStart, dayEnd);
            return cardAppointments != null;
        }

        /// <summary>
        /// Based on the scheduled end, so a late start or stop does not move the notification time.
        /// </summary>
        public static DateTime GetAppointmentEndNotificationDate(CARDAppointment appointment)
        {
            // 5 minutes before the end time
            return appointment.ScheduledEndTime.AddMinutes(-5);
        }

        /// <summary>
        /// Always stores the model locally. With needToSync it also queues a dirty row using
        /// appointment ID 0 and the model's customer and patient IDs, then posts the change.
        /// </summary>
        public static void SaveParentEmail(CARDParentEmailModel parentEmailModel, bool needToSync, bool makePostAsync = true)
        {
            SkillsbookRepository.SaveParentEmailModel(parentEmailModel);
            if (needToSync)
            {
                ServiceType serviceType = SettingsClientManager.AppSettings.ServiceType;
                SkillsbookRepository.SaveDirtyRow(TableDirtyRow.CreateRow(parentEmailModel.ID,
                                                                      RepositoryTable.CARDParentEmailModel,
                                                                      serviceType,
                                                                      0,
                                                                      LoginClientManager.TherapistID,
                                                                      LoginClientManager.UserType,
                                                                      true,
                                                                      parentEmailModel.CustomerID,
                                                                      parentEmailModel.PatientID));
                SyncManager.PostChangesAsync(makePostAsync);

                Log.Checkpoint("Parent Email Address Sync.");
            }
            else
            {
                Log.Checkpoint("Parent Email Address Added in database.");
            }
        }

        /// <summary>
        /// True when at least one therapist signature is stored for the appointment ID.
        /// </summary>
        public static bool IsTherapistSignatureAvailble(int appointmentId)
        {
            List<CARDSignature> signatures =  SkillsbookRepository.GetTherapistSignatures(appointmentId);
            return signatures.Count > 0;
        }
    }
}
