using System;
using CARD.Core.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A note on the mands of an appointment, posted with its trials.
    /// </summary>
    public class CARDMandNote : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int AppointmentID { get; set; }
        public UserType UserType { get; set; }
        public int PatientID { get; set; }
        public int TherapistID { get; set; }
        public string Note { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
