using System;
using System.Collections.Generic;
using CARD.Core.Model;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Answer to /login. Permissions holds CARDTherapistPermission numbers; Preference is null
    /// except for NPA users; Queries is read with Count, so the service sends an empty list rather
    /// than null.
    /// </summary>
    public class LoginResponse
    {
        public bool? Success { get; set; }
        public LoginStatus Status { get; set; }
        public int UserID { get; set; }
        public string Token { get; set; }
        public List<int> Permissions { get; set; }
        public List<News> News { get; set; }
        public List<DeviceQuery> Queries { get; set; }
        public Preference Preference { get; set; }
        public List<AppSetting> appSettings { get; set; }
    }

    /// <summary>
    /// Signature and punctuality settings of an NPA user.
    /// </summary>
    public class Preference
    {
        public bool ParentSignatureRequired { get; set; }
        public bool ReasonRequiredWhenTherapistNotOnTime { get; set; }
        public int TherapistNotOnTimeGraceMinutes { get; set; }
        public string TherapistSignatureTerms { get; set; }
        public string ParentSignatureTerms { get; set; }
    }

    public class News
    {
        public int NewsID { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public DateTime DateCreated { get; set; }
    }

    /// <summary>
    /// One named setting; the client keeps those naming a CharacterLimitNoteType as note
    /// character limits, the limit being Value.
    /// </summary>
    public class AppSetting
    {
        public int AppSettingID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
