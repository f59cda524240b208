using System;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A supervisor's note on a patient's lesson; Body is HTML.
    /// </summary>
    public class CARDPatientLessonNote : BusinessEntityAutoIncrementBase
    {
        public int LessonNoteID { get; set; }
        [Indexed]
        public int LessonID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        public string Body { get; set; }
        public bool IsPinned { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
    }
}
