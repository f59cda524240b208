using System;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A caregiver training goal tried in a trial.
    /// </summary>
    public class CARDCareGiverTraining
    {
        public string goalText { get; set; }
    }
}
