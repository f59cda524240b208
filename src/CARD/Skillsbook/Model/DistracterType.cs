/*
 * Distractor kinds: None is zero, Unknown is 1 and Known is 2.
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum DistracterType
    {
        None = 0,
        Unknown = 1,
        Known = 2
    }
}
