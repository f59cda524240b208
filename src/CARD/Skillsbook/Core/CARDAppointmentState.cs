/*
 * Appointment states, each with a Description display text; values 1 to 5 match AppointmentState
 * by name, and Stopped (5) is declared before Completed (3).
 */
using System;
using System.ComponentModel;

namespace CARD.Skillsbook.Core
{
    public enum CARDAppointmentState
    {
        [Description("Scheduled")]
        Scheduled = 1,
        [Description("In Progress")]
        InProgress = 2,
        [Description("Stopped")]
        Stopped = 5,
        [Description("Completed")]
        Completed = 3,
        [Description("Cancelled")]
        Cancelled = 4,
        [Description("Completed (Unposted)")]
        CompletedUnposted = 6
    }
}
