using System;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A lesson of a patient, as the service sent it at the start of an appointment.
    /// </summary>
    public class CARDPatientLesson : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int LessonID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        public string Name { get; set; }
        public string Curriculum { get; set; }
    }
}
