using System;
using CARD.Core.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The app's settings and feature flags, one row per therapist (therapist 0 before sign-in).
    /// </summary>
    public class CARDApplicationSetting
    {
        /// <summary>
        /// Failed sign-ins that lock the user out until LockoutExpirationUTC.
        /// </summary>
        public const int MaxFailedAttempts = 5;
        const string ServiceUrlVariable = "CARD_SERVICE_URL";
        static string url;

        /// <summary>
        /// The service address ServiceProxy calls. Unless the app or a test sets it, it is the
        /// CARD_SERVICE_URL environment variable, else the current settings' ServiceUrl. Logout sets
        /// it back to null, so the next call reads the variable and settings again.
        /// </summary>
        public static string Url
        {
            get { return url ?? Environment.GetEnvironmentVariable(ServiceUrlVariable) ?? SettingsClientManager.AppSettings.ServiceUrl; }
            set { url = value; }
        }

        [PrimaryKey]
        public int TherapistID { get; set; }
        public UserType UserType { get; set; }
        public ServiceType ServiceType { get; set; }

        /// <summary>
        /// The service address, by default the service stand-in on this machine.
        /// </summary>
        public string ServiceHost { get; set; } = "127.0.0.1";
        public int ServicePort { get; set; } = 5080;

        public string ServiceUrl
        {
            get { return "http://" + ServiceHost + ":" + ServicePort; }
        }

        public bool IsProduction
        {
            get { return ServiceType == ServiceType.Production; }
        }

        public TimeSpan ConnectivityCheckTimeout { get; set; } = TimeSpan.FromSeconds(15);
        public int SessionTimeoutMinutes { get; set; } = 20;
        public int? CurrentInProgressAppointmentID { get; set; }
        public int TherapistNotOnTimeGraceMinutes { get; set; } = 5;
        /// <summary>
        /// 0 means unset.
        /// </summary>
        public int MaxNumberOfMissedSignatures { get; set; }

        public int FailedAttempts { get; set; }
        public DateTime? LockoutExpirationUTC { get; set; }

        /// <summary>
        /// True once FailedAttempts reaches MaxFailedAttempts while the lockout has not expired
        /// (LoginClientManager sets the expiry when this turns true).
        /// </summary>
        public bool IsLockedOut
        {
            get { return FailedAttempts >= MaxFailedAttempts && (LockoutExpirationUTC == null || LockoutExpirationUTC > DateTime.UtcNow); }
        }

        public bool IsNPAUser { get; set; }
        public bool LoggingIn { get; set; }
        public bool VerboseLoginLogging { get; set; }
        public bool CanChangeLoginUserType { get; set; }

        public string ParentCaption { get; set; }
        public string ParentSignatureLegalTerms { get; set; }
        public string TherapistSignatureLegalTerms { get; set; }

        public bool ParentSignatureRequired { get; set; }
        public bool ReasonRequiredWhenTherapistNotOnTime { get; set; }
        public bool ShowCreateAppointment { get; set; }
        public bool ShowSignatureScreen { get; set; }
        public bool ShowMissedSignatureScreen { get; set; }
        public bool ShowCaregiversNames { get; set; }
        public bool ShowTherapistBreakTermsAgreeDisagree { get; set; }
        public bool ShowTherapistSignatureLegalTermsDetails { get; set; }
        public bool ShowSessionNote { get; set; }
        public bool ShowSideBar { get; set; }

        public bool ShowDttWorksheet { get; set; }
        public bool ShowNetSdWorksheet { get; set; }
        public bool ShowNetExemplarWorksheet { get; set; }
        public bool ShowTadWorksheet { get; set; }
        public bool ShowExemplarGeneralizationWorksheet { get; set; }
        public bool ShowBehaviors { get; set; }
        public bool ShowBehaviorConfirm { get; set; }
        public bool ShowMands { get; set; }
        public bool ShowTacts { get; set; }
        public bool PauseAndResumeDttSets { get; set; }
        public bool StickyDttSets { get; set; }
        public bool StickyNetExemplarSets { get; set; }
        public bool StickyNetSDSets { get; set; }
        public bool UseMessageBarAlternate { get; set; }
        public bool EnableExemplarAndSdValidation { get; set; }
        public bool EnableTrialCreationRestriction { get; set; }
        public bool EnableExemplarCreationRestriction { get; set; }
        public bool EnableBackgroundPosting { get; set; }
        public bool EnableBackgroundLogging { get; set; }
        public bool EnableXamarinInsights { get; set; }
    }
}
