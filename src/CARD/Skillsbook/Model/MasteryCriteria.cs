using System;
using System.Collections.Generic;
using System.Linq;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// What a skill must reach to be ready to master: percentages (fractions from 0 to 1) of all
    /// trials and of target trials per set, distinct nights and therapists. An item criterion
    /// (QuestionID set) overrides the all-items criterion of its data sheet.
    /// </summary>
    public class MasteryCriteria
    {
        public int PatientID { get; set; }
        public int QuestionID { get; set; }
        public MasteryCriteriaType Type { get; set; }
        public double PercentageAll { get; set; }
        public double PercentageTargets { get; set; }
        public int Nights { get; set; }
        public int Therapists { get; set; }

        /// <summary>
        /// The item criterion for the patient's question, else the all-items one; never null, an
        /// empty criterion of allType standing in when the list has neither.
        /// </summary>
        public static MasteryCriteria LookupCriteria(MasteryCriteriaType itemType, MasteryCriteriaType allType, List<MasteryCriteria> all, int patientID, int questionID)
        {
            return all.FirstOrDefault(c => c.Type == itemType && c.PatientID == patientID && c.QuestionID == questionID)
                ?? all.FirstOrDefault(c => c.Type == allType)
                ?? new MasteryCriteria { PatientID = patientID, Type = allType };
        }
    }
}
