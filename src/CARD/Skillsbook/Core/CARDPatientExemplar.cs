using System;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// An exemplar of a patient's activity; QuestionID is the activity's SDID.
    /// </summary>
    public class CARDPatientExemplar : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int ExemplarID { get; set; }
        public int LessonID { get; set; }
        public int QuestionID { get; set; }

        [Ignore]
        public int SDID
        {
            get { return QuestionID; }
        }
    }
}
