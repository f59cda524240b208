using System;
using CARD.Core.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// Number of a therapist's appointments on one day.
    /// </summary>
    public class CARDAppointmentDayStats : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int TherapistID { get; set; }
        [Indexed]
        public UserType UserType { get; set; }
        [Indexed]
        public DateTime Date { get; set; }
        public int AppointmentCount { get; set; }
    }
}
