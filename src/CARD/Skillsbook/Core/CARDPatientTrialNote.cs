using System;
using CARD.Core.Model;
using CARD.Skillsbook.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The note of one trial set of an appointment's data sheet; QuestionID names the activity on
    /// the NET activity sheet, else 0.
    /// </summary>
    public class CARDPatientTrialNote : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int AppointmentID { get; set; }
        public UserType UserType { get; set; }
        public int PatientID { get; set; }
        public int TherapistID { get; set; }
        public int QuestionID { get; set; }
        public int SetNumber { get; set; }
        public WorksheetType WorksheetType { get; set; }
        public string Body { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
