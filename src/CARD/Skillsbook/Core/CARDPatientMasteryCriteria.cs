using System;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The patient's mastery criterion as the service sends it (Model.MasteryCriteria), kept with
    /// the lessons and shown with a trial summary.
    /// </summary>
    public class CARDPatientMasteryCriteria : BusinessEntityAutoIncrementBase
    {
        public int PatientID { get; set; }
        public int QuestionID { get; set; }
        public MasteryCriteriaType Type { get; set; }
        public double PercentageAll { get; set; }
        public double PercentageTargets { get; set; }
        public int Nights { get; set; }
        public int Therapists { get; set; }
    }
}
