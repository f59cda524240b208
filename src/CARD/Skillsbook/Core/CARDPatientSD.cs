using System;
using CARD.Skillsbook.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// An activity (SD) of a patient's lesson on one data sheet.
    /// </summary>
    public class CARDPatientSD : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int SDID { get; set; }
        [Indexed]
        public int LessonID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        public WorksheetType WorksheetType { get; set; }
        public bool IsHighPriority { get; set; }
        public string NameHTML { get; set; }
        public string EoText { get; set; }
        public string ResponseHTML { get; set; }
        public bool PotentiallyLost { get; set; }

        /// <summary>
        /// What the screens show: NameHTML, or EoText when NameHTML is empty.
        /// </summary>
        [Ignore]
        public string DisplayText
        {
            get { return string.IsNullOrEmpty(NameHTML) ? EoText : NameHTML; }
        }
    }
}
