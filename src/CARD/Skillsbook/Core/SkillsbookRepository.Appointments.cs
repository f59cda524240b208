using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CARD.Core.Model;
using CARD.Skillsbook.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    // Appointments, signatures, authorized representatives, the sync queue and request logs.
    public static partial class SkillsbookRepository
    {
        /// <summary>
        /// Inserts under the store's lock, so the ID that SQLite hands back is this row's even while
        /// other threads write.
        /// </summary>
        static void Insert<T>(T row)
        {
            lock (sync)
            {
                Ready<T>().Insert(row);
            }
        }

        /// <summary>
        /// Inserts the row, or replaces the stored one with its key, under the store's lock.
        /// </summary>
        static void InsertOrReplace<T>(T row)
        {
            lock (sync)
            {
                Ready<T>().InsertOrReplace(row);
            }
        }

        /// <summary>
        /// Stores row over the stored row that match finds, taking its ID, or inserts it.
        /// </summary>
        static void Upsert<T>(T row, Expression<Func<T, bool>> match) where T : IBusinessEntity, new()
        {
            lock (sync)
            {
                var connection = Ready<T>();
                T stored = connection.Table<T>().Where(match).FirstOrDefault();
                if (stored == null)
                {
                    connection.Insert(row);
                }
                else
                {
                    row.ID = stored.ID;
                    connection.Update(row);
                }
            }
        }

        public static int SaveAppointment(CARDAppointment appointment)
        {
            Upsert(appointment, a => a.AppointmentID == appointment.AppointmentID && a.UserType == appointment.UserType);
            return appointment.ID;
        }

        public static void SaveNewAppointment(CARDAppointment appointment)
        {
            Insert(appointment);
        }

        public static CARDAppointment GetAppointment(int appointmentID, UserType userType)
        {
            return Table<CARDAppointment>().Where(a => a.AppointmentID == appointmentID && a.UserType == userType).FirstOrDefault();
        }

        public static List<CARDAppointment> GetAppointments(List<int> appointmentIDs, UserType userType)
        {
            return Table<CARDAppointment>().Where(a => appointmentIDs.Contains(a.AppointmentID) && a.UserType == userType).ToList();
        }

        public static List<CARDAppointment> GetAppointmentsForEmployeeAndDayRange(int therapistID, UserType userType, DateTime dayStart, DateTime dayEnd)
        {
            return Table<CARDAppointment>().Where(a => a.TherapistID == therapistID && a.UserType == userType && a.ScheduledStartTime >= dayStart && a.ScheduledStartTime < dayEnd)
                                           .OrderBy(a => a.ScheduledStartTime).ToList();
        }

        /// <summary>
        /// Replaces the therapist's stored appointments in [dayStart, dayEnd) with the service's,
        /// except those with local changes still waiting to be posted.
        /// </summary>
        public static void UpdateAppointmentsForDayRange(List<CARDAppointment> appointments, int therapistID, UserType userType, DateTime dayStart, DateTime dayEnd)
        {
            var pending = PendingRowKeys(RepositoryTable.Appointment);
            foreach (var stored in GetAppointmentsForEmployeeAndDayRange(therapistID, userType, dayStart, dayEnd).Where(a => !pending.Contains(a.AppointmentID)))
            {
                Ready<CARDAppointment>().Delete(stored);
            }
            UpdateAppointments(appointments, pending);
        }

        static void UpdateAppointments(List<CARDAppointment> appointments, HashSet<int> pending)
        {
            foreach (var appointment in appointments.Where(a => !pending.Contains(a.AppointmentID)))
            {
                SaveAppointment(appointment);
            }
        }

        public static List<CARDAppointment> GetInProgressAppointments(int therapistID, UserType userType)
        {
            return Table<CARDAppointment>().Where(a => a.TherapistID == therapistID && a.UserType == userType
                                                       && (a.State == CARDAppointmentState.InProgress || a.State == CARDAppointmentState.Stopped))
                                           .OrderByDescending(a => a.ActualStartTimeAudit).ToList();
        }

        /// <summary>
        /// Stores the service's missed-signature appointments without queueing them, leaving those
        /// with local changes waiting to be posted.
        /// </summary>
        public static void UpdateAppointments(List<CARDAppointment> appointments, UserType userType, int max, DateTime cutoff, SignatureType signatureType, int therapistID, int patientSiteID, int patientID)
        {
            UpdateAppointments(appointments, PendingRowKeys(RepositoryTable.Appointment));
        }

        /// <summary>
        /// Completed appointments before cutoff that lack the signature type, newest first; 0 for
        /// therapistID, patientSiteID or patientID means any.
        /// </summary>
        public static List<CARDAppointment> GetMissedSignatureAppointments(UserType userType, DateTime cutoff, int max, SignatureType signatureType, int therapistID, int patientSiteID, int patientID)
        {
            var appointments = Table<CARDAppointment>().Where(a => a.UserType == userType && a.ScheduledStartTime < cutoff
                                                                   && (a.State == CARDAppointmentState.Completed || a.State == CARDAppointmentState.CompletedUnposted)
                                                                   && (therapistID == 0 || a.TherapistID == therapistID)
                                                                   && (patientSiteID == 0 || a.PatientSiteID == patientSiteID)
                                                                   && (patientID == 0 || a.PatientID == patientID));
            appointments = signatureType == SignatureType.ParentOrGuardian
                ? appointments.Where(a => !a.IsAuthorizedRepresentativeSignatureCaptured)
                : appointments.Where(a => !a.IsTherapistSignatureCaptured);
            return appointments.OrderByDescending(a => a.ScheduledStartTime).Take(max).ToList();
        }

        public static void UpdateAppointmentDayStatsForDayRange(List<CARDAppointmentDayStats> dayStats, int therapistID, UserType userType, DateTime dayStart, DateTime dayEnd)
        {
            Table<CARDAppointmentDayStats>().Delete(s => s.TherapistID == therapistID && s.UserType == userType && s.Date >= dayStart && s.Date < dayEnd);
            dayStats.ForEach(Insert);
        }

        public static List<CARDAppointmentDayStats> GetAppointmentDayStatsForTherapistAndDayRange(int therapistID, UserType userType, DateTime dayStart, DateTime dayEnd)
        {
            return Table<CARDAppointmentDayStats>().Where(s => s.TherapistID == therapistID && s.UserType == userType && s.Date >= dayStart && s.Date < dayEnd)
                                                   .OrderBy(s => s.Date).ToList();
        }

        /// <summary>
        /// Replaces the patient's stored exemplar templates.
        /// </summary>
        public static void UpdatePatientExemplarTemplates(List<CARDPatientExemplarTemplate> templates, int patientID)
        {
            Table<CARDPatientExemplarTemplate>().Delete(t => t.PatientID == patientID);
            templates.ForEach(InsertOrReplace);
        }

        public static void SaveParentEmailModel(CARDParentEmailModel parentEmailModel)
        {
            Upsert(parentEmailModel, p => p.ID == parentEmailModel.ID);
        }

        public static CARDParentEmailModel GetParentEmailModel(int id)
        {
            return Table<CARDParentEmailModel>().Where(p => p.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// The therapist's signatures of the appointment.
        /// </summary>
        public static List<CARDSignature> GetTherapistSignatures(int appointmentID)
        {
            return Table<CARDSignature>().Where(s => s.AppointmentID == appointmentID && s.SignatureType == SignatureType.Therapist).ToList();
        }

        public static void DeleteSignatures(int appointmentID, UserType userType)
        {
            Table<CARDSignature>().Delete(s => s.AppointmentID == appointmentID && s.UserType == userType);
        }

        /// <summary>
        /// Deletes the signatures captured before olderThan and returns how many.
        /// </summary>
        public static int DeleteSignatures(DateTime olderThan)
        {
            return Table<CARDSignature>().Delete(s => s.DateCaptured < olderThan);
        }

        public static CARDSignature GetLastSignature(int appointmentID, UserType userType, SignatureType signatureType)
        {
            return Table<CARDSignature>().Where(s => s.AppointmentID == appointmentID && s.UserType == userType && s.SignatureType == signatureType)
                                         .OrderByDescending(s => s.ID).FirstOrDefault();
        }

        public static CARDSignature GetSignature(int id)
        {
            return Table<CARDSignature>().Where(s => s.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// A signature saved without a capture time is stamped with now, so the weekly cleanup
        /// keeps it for its month.
        /// </summary>
        public static void SaveSignature(CARDSignature signature)
        {
            if (signature.DateCaptured == default(DateTime))
            {
                signature.DateCaptured = DateTime.Now;
            }
            Upsert(signature, s => s.ID == signature.ID);
        }

        /// <summary>
        /// The active names of the patient at the site, with those added on this device for the
        /// site (which carry no patient).
        /// </summary>
        static TableQuery<CARDAuthorizedRepsForPatient> AuthorizedReps(int patientSiteID, int patientID, UserType userType)
        {
            return Table<CARDAuthorizedRepsForPatient>().Where(r => r.PatientSiteID == patientSiteID && (r.PatientID == patientID || r.PatientID == 0) && r.UserType == userType);
        }

        public static List<string> GetAuthorizedRepNamesForPatient(int patientSiteID, int patientID, bool isParentOnly, UserType userType)
        {
            return AuthorizedReps(patientSiteID, patientID, userType).Where(r => r.IsActive && (!isParentOnly || r.IsParentOrGuardian))
                                                                     .OrderBy(r => r.AuthorizedRepName).ToList().Select(r => r.AuthorizedRepName).Distinct().ToList();
        }

        /// <summary>
        /// Replaces the patient's stored names (only the parents' when isParentOnly) with the
        /// service's, keeping rows whose changes wait to be posted.
        /// </summary>
        public static void UpdateAuthorizedRepNamesForPatient(List<CARDAuthorizedRepsForPatient> reps, int patientSiteID, int patientID, bool isParentOnly, UserType userType)
        {
            var pending = PendingRowKeys(RepositoryTable.AuthorizedRepresentativeName);
            var stored = Table<CARDAuthorizedRepsForPatient>().Where(r => r.PatientSiteID == patientSiteID && r.PatientID == patientID && r.UserType == userType && (!isParentOnly || r.IsParentOrGuardian)).ToList();
            stored.Where(r => !pending.Contains(r.ID)).ToList().ForEach(r => Ready<CARDAuthorizedRepsForPatient>().Delete(r));
            var kept = stored.Where(r => pending.Contains(r.ID)).Select(r => r.AuthorizedRepName).ToList();
            foreach (var rep in reps.Where(r => !kept.Contains(r.AuthorizedRepName)))
            {
                rep.UserType = userType;
                Insert(rep);
            }
        }

        public static CARDAuthorizedRepsForPatient GetAuthorizedRepNameForPatient(int patientSiteID, int patientID, string name, UserType userType)
        {
            return AuthorizedReps(patientSiteID, patientID, userType).Where(r => r.AuthorizedRepName == name).FirstOrDefault();
        }

        public static CARDAuthorizedRepsForPatient GetAuthorizedRepNameForPatient(int id)
        {
            return Table<CARDAuthorizedRepsForPatient>().Where(r => r.ID == id).FirstOrDefault();
        }

        public static void SaveAuthorizedRepNameForPatient(CARDAuthorizedRepsForPatient rep, UserType userType)
        {
            rep.UserType = userType;
            Upsert(rep, r => r.ID == rep.ID);
        }

        /// <summary>
        /// Keeps one queue entry per table and row key: a later save of the same row updates the
        /// entry, which stays ready to post once it was.
        /// </summary>
        public static void SaveDirtyRow(TableDirtyRow row)
        {
            lock (sync)
            {
                var connection = Ready<TableDirtyRow>();
                var stored = connection.Table<TableDirtyRow>().Where(r => r.Table == row.Table && r.RowKey == row.RowKey && r.ServiceType == row.ServiceType).FirstOrDefault();
                if (stored == null)
                {
                    connection.Insert(row);
                    return;
                }
                row.ID = stored.ID;
                row.DateCreatedUtc = stored.DateCreatedUtc;
                row.FailedPostAttempts = stored.FailedPostAttempts;
                row.ReadyToPost |= stored.ReadyToPost;
                connection.Update(row);
            }
        }

        public static List<TableDirtyRow> GetDirtyRows(RepositoryTable table, ServiceType serviceType, UserType userType)
        {
            return Table<TableDirtyRow>().Where(r => r.Table == table && r.ServiceType == serviceType && r.UserType == userType).OrderBy(r => r.ID).ToList();
        }

        public static List<TableDirtyRow> GetDirtyRows(RepositoryTable table, ServiceType serviceType)
        {
            return Table<TableDirtyRow>().Where(r => r.Table == table && r.ServiceType == serviceType).OrderBy(r => r.ID).ToList();
        }

        /// <summary>
        /// The rows ready to post for the service type and user type, oldest first.
        /// </summary>
        public static List<TableDirtyRow> GetDirtyRowsReadyToPost(ServiceType serviceType, UserType userType)
        {
            return Table<TableDirtyRow>().Where(r => r.ReadyToPost && r.ServiceType == serviceType && r.UserType == userType).OrderBy(r => r.ID).ToList();
        }

        public static void DeleteDirtyRow(TableDirtyRow row)
        {
            Ready<TableDirtyRow>().Delete(row);
        }

        /// <summary>
        /// Deletes the posted row unless it was saved again meanwhile, which must be posted too.
        /// </summary>
        public static void DeletePostedDirtyRow(TableDirtyRow row)
        {
            Table<TableDirtyRow>().Delete(r => r.ID == row.ID && r.DateLastUpdatedUtc == row.DateLastUpdatedUtc);
        }

        public static void UpdateDirtyRow(TableDirtyRow row)
        {
            Ready<TableDirtyRow>().Update(row);
        }

        public static void SaveRequestLog(RequestLog requestLog)
        {
            Insert(requestLog);
        }

        static TableQuery<RequestLog> RequestLogs(int therapistID, UserType userType, DateTime entityDateUtc, RequestEntityType entityType)
        {
            return Table<RequestLog>().Where(l => l.TherapistID == therapistID && l.UserType == userType && l.EntityDateUtc == entityDateUtc && l.EntityType == entityType)
                                      .OrderByDescending(l => l.ID);
        }

        /// <summary>
        /// The newest log of the day; when there is none, an empty one with the sync manager's
        /// status (the caller reads it without a null check).
        /// </summary>
        public static RequestLog GetRequestLogLast(int therapistID, UserType userType, DateTime entityDateUtc, RequestEntityType entityType)
        {
            return RequestLogs(therapistID, userType, entityDateUtc, entityType).FirstOrDefault()
                ?? new RequestLog { TherapistID = therapistID, UserType = userType, EntityDateUtc = entityDateUtc, EntityType = entityType, Status = RequestLog.GetSyncManagerStatus() };
        }

        public static RequestLog GetRequestLogLastSuccessful(int therapistID, UserType userType, DateTime entityDateUtc, RequestEntityType entityType)
        {
            return RequestLogs(therapistID, userType, entityDateUtc, entityType).Where(l => l.Status == RequestStatus.ServiceCallSuccessful).FirstOrDefault();
        }
    }
}
