// Stands in for the remote service's data store: the contents of data.json (read once at start)
// plus everything posted since, kept in memory only. Dates in data.json may be written relative to
// the day the service starts: "today", "today+2", "today-1 09:30".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CardService
{
    /// <summary>
    /// A therapist who may sign in: the profile the service sends plus the sign-in data.
    /// Permissions are CARDTherapistPermission numbers.
    /// </summary>
    public class Therapist : EmployeeProfile
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public UserType UserType { get; set; }
        public List<int> Permissions { get; set; }
        public Preference Preference { get; set; }
    }

    public class PatientRow : Patient
    {
        public int PatientSiteID { get; set; }
        public int CustomerID { get; set; }
        public List<int> TherapistIDs { get; set; }
    }

    public class AuthorizedRep
    {
        public int ID { get; set; }
        public int PatientSiteID { get; set; }
        public int PatientID { get; set; }
        public string Name { get; set; }
        public bool IsParentOrGuardian { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// The shape of data.json; partial so that other route files can add their own lists.
    /// </summary>
    public partial class ServiceData
    {
        public List<Therapist> Therapists { get; set; } = new List<Therapist>();
        public List<PatientRow> Patients { get; set; } = new List<PatientRow>();
        public List<Appointment> Appointments { get; set; } = new List<Appointment>();
        public List<Note> Notes { get; set; } = new List<Note>();
        public List<ClinicNote> ClinicNotes { get; set; } = new List<ClinicNote>();
        public List<AuthorizedRep> AuthorizedReps { get; set; } = new List<AuthorizedRep>();
        public List<PayPeriod> PayPeriods { get; set; } = new List<PayPeriod>();
        public List<News> News { get; set; } = new List<News>();
        public List<AppSetting> AppSettings { get; set; } = new List<AppSetting>();
    }

    public partial class Store
    {
        public ServiceData Data { get; private set; }
        public DateTime Today { get; private set; }
        public List<Signature> Signatures { get; } = new List<Signature>();
        public List<NoteRead> NoteReads { get; } = new List<NoteRead>();
        public List<DeviceQuery> Queries { get; } = new List<DeviceQuery>();
        public List<ParentEmailModel> ParentEmails { get; } = new List<ParentEmailModel>();
        /// <summary>
        /// Bodies of the posts that no list above keeps, as sent, by route.
        /// </summary>
        public Dictionary<string, List<JObject>> Posted { get; } = new Dictionary<string, List<JObject>>();
        /// <summary>
        /// Raised with the IDs that /appointment/reset set back to scheduled, so that other data
        /// posted for them can be dropped too.
        /// </summary>
        public event Action<List<int>> AppointmentsReset;
        readonly Dictionary<string, Therapist> tokens = new Dictionary<string, Therapist>();
        int lastID = 90000;

        public static Store Load(string path)
        {
            var store = new Store { Today = DateTime.Today };
            var settings = new JsonSerializerSettings { Converters = { new RelativeDateConverter(store.Today) } };
            store.Data = JsonConvert.DeserializeObject<ServiceData>(File.ReadAllText(path), settings);
            store.Data.Appointments.ForEach(store.Fill);
            return store;
        }

        public int NewID() { return ++lastID; }

        public Therapist ByToken(string token) { return token != null && tokens.TryGetValue(token, out Therapist t) ? t : null; }

        public Therapist Therapist(int id) { return Data.Therapists.FirstOrDefault(t => t.TherapistID == id); }

        public PatientRow Patient(int id) { return Data.Patients.FirstOrDefault(p => p.PatientID == id); }

        public Appointment Appointment(int id) { return Data.Appointments.FirstOrDefault(a => a.AppointmentID == id); }

        /// <summary>
        /// Sets the patient's name, site and customer on an appointment.
        /// </summary>
        public void Fill(Appointment a)
        {
            var p = Patient(a.PatientID);
            if (p == null) return;
            a.PatientName = p.PatientName;
            a.PatientSiteID = p.PatientSiteID;
            a.CustomerID = p.CustomerID;
        }

        /// <summary>
        /// Checks the password as the client sends it: Cryptography.Encrypt of the password, or on a
        /// relogin of its stored SHA-1 form. A null type matches any user type.
        /// </summary>
        public LoginStatus Check(string username, string password, UserType? type, out Therapist user)
        {
            user = Data.Therapists.FirstOrDefault(t => string.Equals(t.Username, username, StringComparison.OrdinalIgnoreCase) && (type == null || t.UserType == type));
            if (user == null) return LoginStatus.UserNotFound;
            bool valid = password == Cryptography.Encrypt(user.Password)
                      || password == Cryptography.Encrypt(Cryptography.SHA1_HashAndPrefixWithEscapeChar(user.Password));
            return valid ? LoginStatus.Successful : LoginStatus.InvalidPassword;
        }

        public LoginResponse Login(string username, string password, UserType type, string substituteUsername)
        {
            LoginStatus status = Check(username, password, type, out Therapist user);
            if (status == LoginStatus.Successful && !string.IsNullOrEmpty(substituteUsername) && !string.Equals(substituteUsername, username, StringComparison.OrdinalIgnoreCase))
            {
                if (!user.Permissions.Contains((int)CARDTherapistPermission.CanLoginAsAnotherUser)) status = LoginStatus.MissingPermissionToLoginAsAnotherUser;
                else if ((user = Data.Therapists.FirstOrDefault(t => string.Equals(t.Username, substituteUsername, StringComparison.OrdinalIgnoreCase))) == null) status = LoginStatus.SubstituteUserNotFound;
            }
            if (status != LoginStatus.Successful) return new LoginResponse { Success = false, Status = status };

            string token = Guid.NewGuid().ToString("N");
            tokens[token] = user;
            return new LoginResponse
            {
                Success = true,
                Status = LoginStatus.Successful,
                UserID = user.TherapistID,
                Token = token,
                Permissions = user.Permissions,
                News = Data.News,
                Queries = new List<DeviceQuery>(),
                Preference = user.Preference,
                appSettings = Data.AppSettings
            };
        }

        /// <summary>
        /// Sets the appointments back to scheduled: no actual times, no cancellation, no signatures.
        /// </summary>
        public void Reset(List<int> appointmentIDs)
        {
            foreach (var a in Data.Appointments.Where(a => appointmentIDs.Contains(a.AppointmentID)))
            {
                a.State = AppointmentState.Scheduled;
                a.ActualStartTime = a.ActualEndTime = a.ActualStartTimeAudit = a.ActualEndTimeAudit = default(DateTime);
                a.CancellationReasonID = 0;
                a.IsTherapistSignatureCaptured = a.IsAuthorizedRepresentativeSignatureCaptured = false;
            }
            Signatures.RemoveAll(s => appointmentIDs.Contains(s.AppointmentID));
            AppointmentsReset?.Invoke(appointmentIDs);
        }

        public void Keep(string path, JObject body)
        {
            if (!Posted.ContainsKey(path)) Posted[path] = new List<JObject>();
            Posted[path].Add(body);
        }

        /// <summary>
        /// A copy as another type with the same field names, e.g. the wire profile of a Therapist.
        /// </summary>
        public static T Copy<T>(object value) { return JObject.FromObject(value).ToObject<T>(); }
    }

    /// <summary>
    /// Reads "today[+-N][ HH:mm]" as a date relative to the service's start day, else a plain date;
    /// in a text field, as that date's text (as the app writes a session note's times).
    /// </summary>
    class RelativeDateConverter : JsonConverter
    {
        static readonly Regex form = new Regex(@"^today(?<days>[+-]\d+)?(?: (?<time>\d{1,2}:\d{2}))?$");
        readonly DateTime today;

        public RelativeDateConverter(DateTime today) { this.today = today; }

        public override bool CanConvert(Type objectType) { return objectType == typeof(DateTime) || objectType == typeof(DateTime?) || objectType == typeof(string); }

        public override bool CanWrite { get { return false; } }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            if (reader.Value is DateTime) return reader.Value;
            string text = (string)reader.Value;
            var match = form.Match(text);
            if (!match.Success) return objectType == typeof(string) ? text : DateTime.Parse(text, CultureInfo.InvariantCulture);
            var day = today.AddDays(match.Groups["days"].Success ? int.Parse(match.Groups["days"].Value) : 0);
            var date = match.Groups["time"].Success ? day + TimeSpan.Parse(match.Groups["time"].Value) : day;
            return objectType == typeof(string) ? date.ToString() : date;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }
    }
}
