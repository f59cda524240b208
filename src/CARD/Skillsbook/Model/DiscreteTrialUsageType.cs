using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Role of a trial in its set as the trial summary shows it. Focused has the number of
    /// ExemplarUsageType.Target, so a cast between the two keeps the meaning.
    /// </summary>
    public enum DiscreteTrialUsageType
    {
        Focused = 0
    }
}
