using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// One recorded trial as the service sends and receives it; ExemplarID or SDID names the skill
    /// tried, depending on the data sheet.
    /// </summary>
    public class Trial
    {
        public int AppointmentID { get; set; }
        public DateTime AppointmentStartTime { get; set; }
        public int PatientID { get; set; }
        public int TherapistID { get; set; }
        public int LessonID { get; set; }
        public int? SDID { get; set; }
        public int? ExemplarID { get; set; }
        public int? ExemplarNumber { get; set; }
        public int SetNumber { get; set; }
        public int TrialNumber { get; set; }
        public DiscreteTrialType TrialType { get; set; }
        public WorksheetType WorksheetType { get; set; }
        public ExemplarUsageType UsageType { get; set; }
        public DiscreteTrialResponseType Response { get; set; }
        /// <summary>
        /// The prompt given (a PromptType number, 0 for none) and the patient's own prompt.
        /// </summary>
        public int CARDPromptID { get; set; }
        public int ClientPromptID { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
