using System;
using CARD.Skillsbook.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// An exemplar of a patient's activity on one data sheet; QuestionID is the activity's SDID.
    /// An exemplar the therapist adds has ExemplarID 0 until it is posted.
    /// </summary>
    public class CARDPatientExemplar : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int ExemplarID { get; set; }
        public int LessonID { get; set; }
        public int QuestionID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        public WorksheetType WorksheetType { get; set; }
        public int ExemplarNumber { get; set; }
        public string NameHTML { get; set; }
        public ExemplarMasteryType MasteryType { get; set; }

        [Ignore]
        public int SDID
        {
            get { return QuestionID; }
        }
    }
}
