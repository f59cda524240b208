using System;
using CARD.Skillsbook.Helpers;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// An exemplar of a patient's activity (question) with its calculated and Skillsbook status.
    /// </summary>
    public class PatientExemplar : ISkillsStatus, ISkillsBookStatus
    {
        public int PatientID { get; set; }
        public int LessonID { get; set; }
        public int QuestionID { get; set; }
        public int ExemplarID { get; set; }
        public int ExemplarNumber { get; set; }
        public MasteryStatus Status { get; set; }
        public ExemplarMasteryStatus SkillsBookStatus { get; set; }
    }

    /// <summary>
    /// An activity (SD) of a patient's lesson with its calculated and Skillsbook status.
    /// </summary>
    public class PatientSD : ISkillsStatus, ISkillsBookStatus
    {
        public int PatientID { get; set; }
        public int LessonID { get; set; }
        public int SDID { get; set; }
        public MasteryStatus Status { get; set; }
        public ExemplarMasteryStatus SkillsBookStatus { get; set; }
    }
}
