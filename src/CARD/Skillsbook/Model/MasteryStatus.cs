using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Calculated status of a skill, in lifecycle order; MasteryCalculator treats Created like New.
    /// </summary>
    public enum MasteryStatus
    {
        Created = 1,
        New = 2,
        InProgress = 3,
        Mastered = 4
    }
}
