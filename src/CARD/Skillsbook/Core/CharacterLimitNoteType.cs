/*
 * Kinds of note that carry a character limit, numbered 1 to 4.
 */
using System;

namespace CARD.Skillsbook.Core
{
    [Flags]
    public enum CharacterLimitNoteType
    {
        CorrespondenceNote = 1,
        BehaviorNote = 2,
        SessionSummaryNote = 3,
        TrialSetNote = 4
    }
}
