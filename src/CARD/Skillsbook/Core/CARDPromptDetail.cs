using System;
using CARD.Skillsbook.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A prompt as a patient's plan words it. PromptID is the PromptType number that a trial keeps
    /// as CARDPromptID, ClientPromptID the patient's own prompt (0 for none), SDID 0 for every
    /// activity.
    /// </summary>
    public class CARDPromptDetail : BusinessEntityAutoIncrementBase
    {
        public int PromptID { get; set; }
        public int ClientPromptID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        public int SDID { get; set; }
        public WorksheetType WorksheetType { get; set; }
        public string promptText { get; set; }

        [Ignore]
        public PromptType PromptType
        {
            get { return (PromptType)PromptID; }
        }
    }
}
