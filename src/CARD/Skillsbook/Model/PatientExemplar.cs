using System;
using CARD.Skillsbook.Helpers;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// An exemplar of a patient's activity (question) with its calculated and Skillsbook status,
    /// on the data sheet WorksheetType names.
    /// </summary>
    public class PatientExemplar : ISkillsStatus, ISkillsBookStatus
    {
        public int PatientID { get; set; }
        public int LessonID { get; set; }
        public int QuestionID { get; set; }
        public int ExemplarID { get; set; }
        public int ExemplarNumber { get; set; }
        public string NameHTML { get; set; }
        public WorksheetType WorksheetType { get; set; }
        public MasteryStatus Status { get; set; }
        public ExemplarMasteryStatus SkillsBookStatus { get; set; }
    }

    /// <summary>
    /// An activity (SD) of a patient's lesson with its calculated and Skillsbook status, on the
    /// data sheet WorksheetType names (an SD on two sheets comes twice).
    /// </summary>
    public class PatientSD : ISkillsStatus, ISkillsBookStatus
    {
        public int PatientID { get; set; }
        public int LessonID { get; set; }
        public int SDID { get; set; }
        public string NameHTML { get; set; }
        public string EoText { get; set; }
        public string ResponseHTML { get; set; }
        public bool IsHighPriority { get; set; }
        public WorksheetType WorksheetType { get; set; }
        public MasteryStatus Status { get; set; }
        public ExemplarMasteryStatus SkillsBookStatus { get; set; }
    }
}
