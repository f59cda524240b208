using System;
using CARD.Core.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A behavior tracked for a patient with its counts in the running session.
    /// </summary>
    public class CARDPatientBehavior : BusinessEntityAutoIncrementBase
    {
        public int PatientBehaviorID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        public string Name { get; set; }
        public int Occurrences { get; set; }
        public int Opportunities { get; set; }
        public TimeSpan Duration { get; set; }
    }

    public class CARDBehaviorNote : BusinessEntityAutoIncrementBase
    {
        public int PatientBehaviorID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        public int AppointmentID { get; set; }
        public string Note { get; set; }
        public DateTime DateCreated { get; set; }
    }

    /// <summary>
    /// The counts of a behavior recorded in an appointment, posted with the appointment.
    /// </summary>
    public class CARDBehaviorData : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int AppointmentID { get; set; }
        public UserType UserType { get; set; }
        public int PatientID { get; set; }
        public int PatientBehaviorID { get; set; }
        public int Occurrences { get; set; }
        public int Opportunities { get; set; }
        public TimeSpan Duration { get; set; }
    }

    /// <summary>
    /// The counts of a behavior summed over an appointment, as the behavior list shows them.
    /// </summary>
    public class CARDBehaviorDataSummary : CARDBehaviorData
    {
    }
}
