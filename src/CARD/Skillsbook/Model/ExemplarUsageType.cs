/*
 * How an exemplar is used, with display texts; Target is zero and None is 3, the last value.
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum ExemplarUsageType
    {
        [EnumDescription("Target")]
        Target = 0,
        [EnumDescription("Distractor Trial")]
        DistracterTrial = 1,
        [EnumDescription("Distractor Item")]
        DistractorItem = 2,
        None = 3
    }
}
