using System;
using System.Collections.Generic;
using CARD.Skillsbook.Helpers;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Result of the mastery calculation for one skill; ExistingSkillObject is the PatientExemplar
    /// or PatientSD it was calculated from.
    /// </summary>
    public class PatientSkillMastery
    {
        public int PatientID { get; set; }
        public int LessonID { get; set; }
        public int QuestionID { get; set; }
        public int ExemplarID { get; set; }
        public int ExemplarNumber { get; set; }
        public object ExistingSkillObject { get; set; }
        public CombinedStatus ExistingStatus { get; set; }
        public CombinedStatus NewStatus { get; set; }
        public string StatusDate { get; set; }
        public List<MasteryRule> Rules { get; set; }
        public ExemplarUsageType UsageType { get; set; }

        public bool IsStatusChanged
        {
            get { return NewStatus != ExistingStatus; }
        }
    }
}
