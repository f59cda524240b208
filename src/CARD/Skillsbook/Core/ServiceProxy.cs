/*
 * Sends each request of the remote service through one shared JSON client and turns every failure
 * into a default answer instead of an exception. Call<T> counts the call in a shared counter that
 * IsRequesting reads, builds a new client whenever the configured address has changed, runs the
 * given request and logs anything thrown; the Action overload turns that into true or false. The
 * public methods only build request objects, adding the user's token and writing dates with Text,
 * and return what Call gives back. Because the request objects are built inside the lambdas, a
 * null argument such as userContext also ends as a logged failure and a null or false result.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CARD.Core.Model;
using CARD.Skillsbook.ApiModel;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The remote service's calls, sent to CARDApplicationSetting.Url. A failed call gives null
    /// (false where the answer is a bool), so the callers fall back to local data.
    /// </summary>
    public static partial class ServiceProxy
    {
        /// <summary>
        /// Number of calls in progress across all threads; changed only through Interlocked in
        /// Call, so concurrent calls never lose a count.
        /// </summary>
        static int requests;
        /// <summary>
        /// Client for the address last used, kept between calls and replaced by Call when the
        /// setting's address changes.
        /// </summary>
        static JsonServiceClientRetry client;

        /// <summary>
        /// True while a call is out.
        /// </summary>
        public static bool IsRequesting
        {
            // Volatile.Read lets a polling thread see the count other threads wrote; with two
            // calls out the count is 2, and this stays true until both finish.
            get { return Volatile.Read(ref requests) > 0; }
        }

        /// <summary>
        /// Runs the call with the client of the current service address; a failure is logged and
        /// gives default(T).
        /// </summary>
        internal static T Call<T>(Func<JsonServiceClientRetry, T> call)
        {
            // Counted before anything that can throw and undone in finally, so the count returns
            // to its earlier value on success and on exception alike.
            Interlocked.Increment(ref requests);
            try
            {
                // Read on every call, so a changed address takes effect at the next request;
                // trimming makes an address written with or without trailing slashes give the same
                // text to compare.
                string url = CARDApplicationSetting.Url.TrimEnd('/');
                // The field is copied once so the client that is checked is the one used, even if
                // another thread replaces the field meanwhile; two threads may each build a
                // client, and the last one stored stays.
                var current = client;
                if (current == null || current.BaseUri != url)
                {
                    client = current = new JsonServiceClientRetry(url);
                }
                return call(current);
            }
            catch (Exception ex)
            {
                Log.WriteLine("Service call failed", ex, false);
                // default(T) is null for the object answers and false for bool, which is what
                // callers test for.
                return default(T);
            }
            finally
            {
                Interlocked.Decrement(ref requests);
            }
        }

        /// <summary>
        /// Runs a call that answers nothing; true when it went through.
        /// </summary>
        internal static bool Call(Action<JsonServiceClientRetry> call)
        {
            // Wraps the action in a function answering true, so an exception inside it comes back
            // from Call<T> as default(bool), that is false.
            return Call(c => { call(c); return true; });
        }

        static string Text(DateTime date)
        {
            // The "s" format writes year-month-day, T, hour:minute:second, with no fractions and
            // no zone, so the service gets the clock value as given and the DateTimeKind is
            // dropped.
            return date.ToString("s");
        }

        /// <summary>
        /// The service's reachability check; null when it cannot be reached.
        /// </summary>
        public static Connectivity GetConnectivity()
        {
            return Call(c => c.Get(new GetConnectivity()));
        }

        public static LoginResponse Login(string username, string encryptedPassword, UserType userType, AppType appType, string substituteUsername, string version, bool supportUsersCanLogin)
        {
            // The password goes as the caller encrypted it, the app type as its int value, and a
            // token is always requested.
            return Call(c => c.Post(new LoginCredentials
            {
                Username = username,
                Password = encryptedPassword,
                UserType = userType,
                AppType = (int)appType,
                SubstituteUsername = substituteUsername,
                AppVersion = version,
                GenerateToken = true
            }));
        }

        /// <summary>
        /// The password is encrypted as for Login. The service stand-in's client has no per-call
        /// timeout, so timeoutSeconds is not applied.
        /// </summary>
        public static DatabaseUserStatus UserStatus(string username, string password, int timeoutSeconds)
        {
            // Unlike Login, this method encrypts the password itself, so callers pass it
            // unencrypted.
            return Call(c => c.Get(new GetUserStatus { Username = username, Password = Cryptography.Encrypt(password) }));
        }

        public static List<Appointment> GetAppointmentsForDayRange(UserContext userContext, DateTime startDate, DateTime endDate, int timeoutSeconds)
        {
            return Call(c => c.Get(new GetAppointments { Token = userContext.Token, StartDate = Text(startDate), EndDate = Text(endDate) }));
        }

        public static Appointment CreateAppointment(UserContext userContext, int patientID, int therapistID, DateTime scheduledStartTime, DateTime scheduledEndTime)
        {
            // Text keeps no zone, so the UTC-named fields carry the clock values exactly as
            // passed.
            return Call(c => c.Post(new CreateAppointment
            {
                Token = userContext.Token,
                PatientID = patientID,
                TherapistID = therapistID,
                ScheduledStartTimeUTC = Text(scheduledStartTime),
                ScheduledEndTimeUTC = Text(scheduledEndTime)
            }));
        }

        /// <summary>
        /// True only when the service reset them without an error status.
        /// </summary>
        public static bool ResetAppointments(UserContext userContext, List<int> appointmentIDs)
        {
            var response = Call(c => c.Post(new ResetAppointments { Token = userContext.Token, AppointmentIDs = appointmentIDs }));
            // A null response means the call failed, and a non-null ResponseStatus is the
            // service's error report; either gives false.
            return response != null && response.ResponseStatus == null;
        }

        public static List<AppointmentDayStat> GetAppointmentDayStats(UserContext userContext, DateTime startDate, DateTime endDate)
        {
            return Call(c => c.Get(new GetAppointmentDayStats { Token = userContext.Token, StartDate = Text(startDate), EndDate = Text(endDate) }));
        }

        public static List<Appointment> GetMissedSignatureAppointments(UserContext userContext, SignatureType signatureType, int therapistID, int patientSiteID, int patientID, int maxCount, DateTime cutoff)
        {
            return Call(c => c.Get(new GetMissedSignatureAppointments
            {
                Token = userContext.Token,
                SignatureType = signatureType,
                TherapistID = therapistID,
                PatientSiteID = patientSiteID,
                PatientID = patientID,
                MaxCount = maxCount,
                CutoffDate = Text(cutoff)
            }));
        }

        public static List<string> GetAuthorizedRepNamesForPatient(UserContext userContext, int patientSiteID, int patientID, bool isParentOnly)
        {
            return Call(c => c.Get(new GetAuthorizedReps { Token = userContext.Token, PatientSiteID = patientSiteID, PatientID = patientID, IsParentOnly = isParentOnly }));
        }

        public static List<AuthorizeRep> GetAuthorizedRepNamesForAllPatient(UserContext userContext, int patientSiteID, List<int> patientIDs, bool isParentOnly)
        {
            return Call(c => c.Get(new GetAuthorizedRepsForPatients { Token = userContext.Token, PatientSiteID = patientSiteID, PatientIDs = patientIDs, IsParentOnly = isParentOnly }));
        }

        public static List<Patient> GetPatients(UserContext userContext, int therapistID)
        {
            return Call(c => c.Get(new GetPatients { Token = userContext.Token, TherapistID = therapistID }));
        }

        public static List<Note> GetPatientNotes(UserContext userContext, int patientID, DateTime from)
        {
            return Call(c => c.Get(new GetNotes { Token = userContext.Token, PatientID = patientID, StartDate = Text(from) }));
        }

        public static List<Note> GetGeneralNotes(UserContext userContext, int patientID, DateTime from)
        {
            return Call(c => c.Get(new GetGeneralNotes { Token = userContext.Token, PatientID = patientID, StartDate = Text(from) }));
        }

        public static List<Note> GetSessionNotes(UserContext userContext, int patientID, DateTime scheduledStartTime)
        {
            // The scheduled start goes in StartDate, the field the other note reads fill with
            // their from date.
            return Call(c => c.Get(new GetSessionNotes { Token = userContext.Token, PatientID = patientID, StartDate = Text(scheduledStartTime) }));
        }

        public static List<ClinicNote> GetClinicNotes(UserContext userContext, int patientID, DateTime from)
        {
            return Call(c => c.Get(new GetClinicNotes { Token = userContext.Token, PatientID = patientID, StartDate = Text(from) }));
        }

        public static SafetyModel GetSafetyNote(UserContext userContext, List<int> patientIDs)
        {
            return Call(c => c.Get(new GetSafetyNotes { Token = userContext.Token, PatientIDs = patientIDs }));
        }

        public static EmployeeProfile GetEmployeeProfile(UserContext userContext, int therapistID)
        {
            return Call(c => c.Get(new GetEmployeeProfile { Token = userContext.Token, TherapistID = therapistID }));
        }

        public static List<EmployeeProfile> GetEmployeeProfiles(UserContext userContext, List<int> therapistIDs)
        {
            return Call(c => c.Get(new GetEmployeeProfiles { Token = userContext.Token, TherapistIDs = therapistIDs }));
        }

        public static List<PayPeriod> GetPayPeriods(UserContext userContext)
        {
            return Call(c => c.Get(new GetPayPeriods { Token = userContext.Token }));
        }

        public static bool SaveQuery(UserContext userContext, DeviceQuery query)
        {
            return Call(c => c.Post(new SaveQuery { Token = userContext.Token, Query = query }));
        }

        public static Appointment SaveAppointment(UserContext userContext, Appointment appointment, Signature therapistSignature, Signature parentSignature)
        {
            // Both signatures travel with the appointment in one request; the answer is the
            // appointment the service returns, or null on failure.
            return Call(c => c.Post(new SaveAppointment { Token = userContext.Token, Appointment = appointment, TherapistSignature = therapistSignature, ParentSignature = parentSignature }));
        }

        public static Note SaveNote(UserContext userContext, Note note)
        {
            return Call(c => c.Post(new SaveNote { Token = userContext.Token, Note = note }));
        }

        public static ClinicNote SaveClinicNote(UserContext userContext, ClinicNote note)
        {
            return Call(c => c.Post(new SaveClinicNote { Token = userContext.Token, Note = note }));
        }

        public static NoteRead SaveNoteRead(UserContext userContext, NoteRead noteRead)
        {
            return Call(c => c.Post(new SaveNoteRead { Token = userContext.Token, Note = noteRead }));
        }

        public static bool SaveParentEmail(UserContext userContext, ParentEmailModel parentEmailModel)
        {
            // Goes through the Action overload, so whatever the service answers is dropped; the
            // result is true when nothing was thrown and false otherwise.
            return Call(c => { c.Post(new ParentReqService { Token = userContext.Token, ParentEmailModel = parentEmailModel }); });
        }

        public static IntReturn SaveAuthorizedRep(UserContext userContext, CARDAuthorizedRepsForPatient rep)
        {
            // Only these fields of rep are copied, and rep is read inside the lambda, so a null
            // rep ends as a logged failure and a null answer.
            return Call(c => c.Post(new SaveAuthorizedRep
            {
                Token = userContext.Token,
                PatientSiteID = rep.PatientSiteID,
                PatientID = rep.PatientID,
                Name = rep.AuthorizedRepName,
                IsParentOrGuardian = rep.IsParentOrGuardian,
                IsActive = rep.IsActive
            }));
        }
    }
}
