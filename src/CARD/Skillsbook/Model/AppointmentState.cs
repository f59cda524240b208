/*
 * Appointment states; Stopped is 5 and is declared before Completed (3).
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum AppointmentState
    {
        Scheduled = 1,
        InProgress = 2,
        Stopped = 5,
        Completed = 3,
        Cancelled = 4,
    }
}
