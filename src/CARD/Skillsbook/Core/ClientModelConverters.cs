/*
 * Converts records between the service's model types (Appointment, Note, EmployeeProfile,
 * PayPeriod and others) and the device's CARD model types, in both directions. Most conversions go
 * through the reflective Copy, which moves every same-named property it can. The calling converter
 * then overwrites the fields that differ in name or meaning, or that the source lacks, such as
 * UserType, a note's body or an appointment's state. The rest build the target by hand from a few
 * named fields. No converter keeps state between calls, so they can run in any order, and list
 * converters return new lists in the input's order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Core.Model;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// Converts between the service's types and the ones kept on the device.
    /// </summary>
    public static partial class ClientModelConverters
    {
        /// <summary>
        /// A new T with the same-named properties of source that T can take; an enum goes to
        /// another enum type by its number.
        /// </summary>
        static T Copy<T>(object source) where T : new()
        {
            // T needs a public parameterless constructor (the new() constraint); every target
            // property that no source property fills keeps the value that constructor gives it.
            var target = new T();
            // Only the source's public instance properties are read. A null source throws here,
            // and of the Copy callers only ToSignature checks for null first.
            foreach (var from in source.GetType().GetProperties())
            {
                var to = typeof(T).GetProperty(from.Name);
                // Names must match exactly; a missing target property, or one without a setter, is
                // passed over rather than failing the copy.
                if (to == null || !to.CanWrite)
                {
                    continue;
                }
                object value = from.GetValue(source);
                // Between two enums the number is kept, not the name: a source member with value 2
                // becomes the target member with value 2, and a number the target enum does not
                // define is still set.
                if (to.PropertyType.IsEnum && from.PropertyType.IsEnum)
                {
                    value = Enum.ToObject(to.PropertyType, value);
                }
                else if (!to.PropertyType.IsAssignableFrom(from.PropertyType))
                {
                    // Any other type mismatch is skipped and leaves the target's default, for
                    // example enum to int, enum to nullable enum, or int to long. Matching
                    // reference types are assigned as they are, so lists and objects end up shared
                    // with the source.
                    continue;
                }
                to.SetValue(target, value);
            }
            return target;
        }

        public static CARDAppointment ToCARDAppointment(Appointment appointment, UserType userType)
        {
            // UserType is set after Copy so that the argument always wins over whatever Copy put
            // there.
            var cardAppointment = Copy<CARDAppointment>(appointment);
            cardAppointment.UserType = userType;
            return cardAppointment;
        }

        public static List<CARDAppointment> ToCARDAppointments(List<Appointment> appointments, UserType userType)
        {
            // A null list throws from Select; an empty list gives an empty list.
            return appointments.Select(a => ToCARDAppointment(a, userType)).ToList();
        }

        /// <summary>
        /// The appointment as the service takes it; an appointment completed here counts as
        /// completed.
        /// </summary>
        public static Appointment ToAppointment(CARDAppointment cardAppointment)
        {
            var appointment = Copy<Appointment>(cardAppointment);
            // Copy has already moved State across by its number. Only CompletedUnposted is
            // replaced here, by Completed; every other state stays as copied.
            if (cardAppointment.State == CARDAppointmentState.CompletedUnposted)
            {
                appointment.State = AppointmentState.Completed;
            }
            return appointment;
        }

        public static List<CARDPatientExemplarTemplate> ToCARDPatientExemplarTemplates(List<PatientExemplarTemplates> templates)
        {
            // A null exemplarIds becomes an empty list, so ExemplarIDList is never null. The other
            // fields are taken one by one because the source names are lower-case and differ.
            return templates.Select(t => new CARDPatientExemplarTemplate
            {
                ID = t.patientExemplarTemplateId,
                PatientID = t.patientId,
                WorksheetType = t.worksheetType,
                IsShownInLogbook = t.isShownInLogbook,
                ExemplarIDList = t.exemplarIds ?? new List<int>()
            }).ToList();
        }

        public static List<CARDAppointmentDayStats> ToCARDAppointmentDayStats(List<AppointmentDayStat> dayStats, int therapistID, UserType userType)
        {
            // Each day keeps its Date and AppointmentCount, and the same therapist and user type
            // from the arguments are stamped on every entry.
            return dayStats.Select(d => new CARDAppointmentDayStats { TherapistID = therapistID, UserType = userType, Date = d.Date, AppointmentCount = d.AppointmentCount }).ToList();
        }

        public static CARDTherapistProfile ToCARDTherapistProfile(EmployeeProfile profile, UserType userType)
        {
            var cardProfile = Copy<CARDTherapistProfile>(profile);
            cardProfile.UserType = userType;
            return cardProfile;
        }

        public static List<CARDPayPeriod> ToCARDPayPeriods(List<PayPeriod> payPeriods)
        {
            return payPeriods.Select(p => new CARDPayPeriod { ID = p.PayPeriodID, StartDate = p.StartDate, EndDate = p.EndDate }).ToList();
        }

        /// <summary>
        /// A substitute signs in under the substitute's name, keeping the authorized user's name
        /// beside it.
        /// </summary>
        public static CARDTherapistLogin ToCARDTherapistLogin(int userID, string authorizedUsername, string hashedPassword, UserType userType, string substituteUsername, string token, List<int> permissions)
        {
            // With substitute "sub" and authorized "auth", Username is "sub" and
            // AuthorizedUsername is "auth"; without a substitute, Username is "auth" and
            // AuthorizedUsername is null. Permissions [3, 7] give "3,7", and null or empty
            // permissions give "".
            return new CARDTherapistLogin
            {
                TherapistID = userID,
                UserType = userType,
                Username = substituteUsername ?? authorizedUsername,
                AuthorizedUsername = substituteUsername != null ? authorizedUsername : null,
                Password = hashedPassword,
                Token = token,
                PermissionIDs = string.Join(",", permissions ?? new List<int>())
            };
        }

        public static List<CARDAuthorizedRepsForPatient> ToCARDAuthorizedRepsForPatients(List<string> names, int patientSiteID, int patientID, bool isParentOnly)
        {
            // Each name becomes one active rep sharing the same site, patient and parent flag;
            // duplicate names give duplicate entries, and an empty list gives none.
            return names.Select(n => new CARDAuthorizedRepsForPatient
            {
                PatientSiteID = patientSiteID,
                PatientID = patientID,
                AuthorizedRepName = n,
                IsActive = true,
                IsParentOrGuardian = isParentOnly
            }).ToList();
        }

        public static List<CARDPatientNote> ToCARDPatientNotes(List<Note> notes, UserType userType, NoteTypes noteType)
        {
            return notes.Select(n =>
            {
                // Copy fills the shared names first. The text then comes from Body into Note, and
                // UserType and NoteType come from the arguments, the same for every note in the
                // list.
                var cardNote = Copy<CARDPatientNote>(n);
                cardNote.Note = n.Body;
                cardNote.UserType = userType;
                cardNote.NoteType = noteType;
                return cardNote;
            }).ToList();
        }

        public static List<CARDClinicNote> ToCARDClinicNotes(List<ClinicNote> notes)
        {
            // The method group Copy<CARDClinicNote> serves as the selector, so a null note in the
            // list throws inside Copy.
            return notes.Select(Copy<CARDClinicNote>).ToList();
        }

        public static Signature ToSignature(CARDSignature signature)
        {
            // Only this converter passes a null through as null.
            return signature == null ? null : Copy<Signature>(signature);
        }

        public static Note ToNote(CARDPatientNote note)
        {
            return Copy<Note>(note);
        }

        public static ClinicNote ToClinicNote(CARDClinicNote note)
        {
            return Copy<ClinicNote>(note);
        }

        public static NoteRead ToNoteRead(CARDNoteRead noteRead)
        {
            return Copy<NoteRead>(noteRead);
        }

        public static ParentEmailModel ToParentEmailModel(CARDParentEmailModel parentEmailModel)
        {
            return Copy<ParentEmailModel>(parentEmailModel);
        }

        public static CARDLoginStatus ToCARDLoginStatus(this LoginStatus status)
        {
            // A plain cast by number, so both enums must use the same numbers for the same
            // meaning; a number with no CARDLoginStatus member still casts without error.
            return (CARDLoginStatus)status;
        }

        public static List<CARDNews> ToCARDNewsList(this List<News> news)
        {
            // A null list is treated as empty, so the result is never null.
            return (news ?? new List<News>()).Select(n => new CARDNews { ID = n.NewsID, Title = n.Title, Body = n.Body, DateCreated = n.DateCreated }).ToList();
        }

        /// <summary>
        /// The settings named after a CharacterLimitNoteType, as note character limits.
        /// </summary>
        public static List<CARDNotesCharacterLimit> ToCARDNotesCharacterLimitList(this List<AppSetting> appSettings)
        {
            var limits = new List<CARDNotesCharacterLimit>();
            foreach (var setting in appSettings ?? new List<AppSetting>())
            {
                CharacterLimitNoteType noteType;
                // Enum.TryParse matches member names case-sensitively and also accepts a string of
                // digits as that number. A setting whose name matches neither is dropped, and for
                // a match Value is used as the limit.
                if (Enum.TryParse(setting.Name, out noteType))
                {
                    limits.Add(new CARDNotesCharacterLimit { ID = setting.AppSettingID, NoteName = setting.Name, CharacterLimit = setting.Value, NoteType = noteType });
                }
            }
            return limits;
        }

        public static UserContext GetUserContext(this LoginResponse response, string username)
        {
            // UserType comes from whatever the static LoginClientManager.UserType holds at the
            // moment of the call, not from the response.
            return new UserContext { Token = response.Token, Username = username, UserType = LoginClientManager.UserType };
        }

        public static List<CARDPatient> ToCARDPatient(this List<Patient> patients, int therapistID, UserType userType)
        {
            // Despite the singular name it converts a whole list, stamping the same therapist and
            // user type on every patient.
            return patients.Select(p => new CARDPatient { PatientID = p.PatientID, PatientName = p.PatientName, TherapistID = therapistID, UserType = userType }).ToList();
        }
    }
}
