/*
 * Events recorded for a behavior, from Start (1) to NotApplicable (7).
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum BehaviorEventType
    {
        Start = 1,
        Stop = 2,
        Correct = 3,
        Occurrence = 4,
        Opportunity = 5,
        AppointmentCompleted = 6,
        NotApplicable = 7
    }
}
