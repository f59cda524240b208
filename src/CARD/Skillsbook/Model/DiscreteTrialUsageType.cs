using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Role of a trial in its set as the trial summary names it, compared with
    /// CARDPatientTrial.UsageType: Focused is the target.
    /// </summary>
    public static class DiscreteTrialUsageType
    {
        public const ExemplarUsageType Focused = ExemplarUsageType.Target;
    }
}
