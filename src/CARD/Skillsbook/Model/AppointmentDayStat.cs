using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Number of appointments on one day.
    /// </summary>
    public class AppointmentDayStat
    {
        public DateTime Date { get; set; }
        public int AppointmentCount { get; set; }
    }
}
