using System;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// An earlier appointment of a patient whose trials the service sent with the lessons; ID is
    /// the AppointmentID.
    /// </summary>
    public class CARDLessonAppointment : BusinessEntityBase
    {
        [Indexed]
        public int PatientID { get; set; }
        public int TherapistID { get; set; }
        public string TherapistName { get; set; }
        public DateTime ActualStartTime { get; set; }
        public DateTime ActualEndTime { get; set; }
    }
}
