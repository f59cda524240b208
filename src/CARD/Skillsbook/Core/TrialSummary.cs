using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Skillsbook.Model;
using CARD.Skillsbook.ApiModel;
using System.ComponentModel.DataAnnotations;

namespace CARD.Skillsbook.Core {
    public class TrialSession
    {
        public int AppointmentID { get; set; }
        public string TherapistName { get; set; }
        /// <summary>
        /// DataType is display metadata only. Date stays a string and is neither parsed nor
        /// validated.
        /// </summary>
        [DataType(DataType.DateTime)]
        public string Date { get; set; }
        public List<TrialSet> Sets { get; set; }
    }

    public class OverallNetActivitySet {
        public int SetNumber { get; set; }
        public int AppointmentID { get; set; }
        public string TherapistName { get; set; }
        public string Location { get; set; }
        [DataType(DataType.DateTime)]
        public string Date { get; set; }
        [DataType(DataType.DateTime)]
        public string FirstTrialDate { get; set; }
        public float OverallCorrect { get; set; }
        public List<OverallNetActivity> Activities { get; set; }
    }
    public class TrialSet
    {
        public int SetNumber { get; set; }
        public CARD.Skillsbook.Model.DiscreteTrialType TrialType { get; set; }
        public float PercentTargetCorrect { get; set; }
        public bool WasTargetShown { get; set; }
        public float PercentCorrect { get; set; }
        public float PercentIncorrect { get; set; }
        public float PercentNoResponse { get; set; }
        public float PercentPrompt { get; set; }

        public string Note { get; set; }
        public string Location { get; set; }
        public bool CanEditNote { get; set; }
        public List<CARDPatientTrial> Trials { get; set; }

        /// <summary>
        /// Used for sorting activity sets by the date they were first done.
        /// For example, if this target had a set done on 1/1/2014 and another set done 5/1/2014, 
        /// and we call SortByFirstTrialDate(), 
        /// the target set done on 1/1/2014 will appear before the one done on 5/1/2014.
        /// This way, sorting by date creates more intuitive lists on programs summary list
        /// </summary>
        public DateTime FirstTrialDate
        {
            get
            {
                // This is recomputed by a full sort on every read. It throws
                // InvalidOperationException when Trials is empty and NullReferenceException when
                // it is null, so read it only on sets that hold trials.
                return Trials.OrderBy(t => t.DateCreated).First().DateCreated;
            }
        }
    }

    public class OverallNetActivity {
        public string LessonName { get; set; }
        public string ActivityName { get; set; }
        public float TargetCorrect { get; set; }
    }

    public class TrialSummary
    {
        public string TargetName { get; set; }
        public int TargetExemplarID { get; set; }
        public string LessonName { get; set; }
        public string PatientName { get; set; }
        public CARDPatientMasteryCriteria MasteryCriteria { get; set; }
        public WorksheetType WorksheetType { get; set; }
        public List<TrialSession> Sessions { get; set; }
    }
}
