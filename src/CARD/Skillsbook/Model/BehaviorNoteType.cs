/*
 * Who wrote a behavior note: therapist (1) or supervisor (2).
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum BehaviorNoteType
    {
        Therapist = 1,
        Supervisor = 2
    }
}
