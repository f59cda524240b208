using System;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The mastery criterion shown with a trial summary; the shape of Model.MasteryCriteria.
    /// </summary>
    public class CARDPatientMasteryCriteria : BusinessEntityAutoIncrementBase
    {
        public double PercentageAll { get; set; }
        public double PercentageTargets { get; set; }
        public int Nights { get; set; }
        public int Therapists { get; set; }
    }
}
