/*
 * Trials come from two places: the service's history, through
 * ClientModelConverters.ToCARDPatientTrials, and the data sheets, through SaveSdTrialLocally.
 * PostTrials turns them back with ToTrial and sends them in two groups, NET activity trials and
 * all others. The trials of one appointment and WorksheetType form sets by SetNumber.
 */
using System;
using CARD.Core.Model;
using CARD.Skillsbook.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// One trial recorded on a data sheet. ExemplarID or SDID names what was tried; the Exemplar,
    /// SD and careGiverTrainings objects are attached after loading and are not stored.
    /// </summary>
    public class CARDPatientTrial : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int AppointmentID { get; set; }
        /// <summary>
        /// Trials from the service get the UserType of the appointment being loaded.
        /// </summary>
        [Indexed]
        public UserType UserType { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        public int TherapistID { get; set; }
        public int LessonID { get; set; }
        public WorksheetType WorksheetType { get; set; }
        /// <summary>
        /// GetNextTrialSetNumber gives the appointment's highest SetNumber on this sheet plus one,
        /// so the first set is 1.
        /// </summary>
        public int SetNumber { get; set; }
        public int TrialNumber { get; set; }
        public DiscreteTrialType TrialType { get; set; }
        public int ExemplarID { get; set; }
        /// <summary>
        /// ExemplarID, SDID and ExemplarNumber use 0 for "none" here; ToTrial turns 0 back into
        /// null.
        /// </summary>
        public int SDID { get; set; }
        public int ExemplarNumber { get; set; }
        public ExemplarUsageType UsageType { get; set; }
        public DiscreteTrialResponseType Response { get; set; }
        public DistracterType DistracterItemType { get; set; }
        public bool IsFocused { get; set; }
        /// <summary>
        /// PercentCorrect counts a Correct trial only when this is 0, but IsCorrect ignores it.
        /// </summary>
        public int CARDPromptID { get; set; }
        public int ClientPromptID { get; set; }
        public TrialLocationType? Location { get; set; }
        public DateTime DateCreated { get; set; }

        [Ignore]
        public bool IsCorrect
        {
            get { return Response == DiscreteTrialResponseType.Correct; }
        }

        [Ignore]
        public CARDExemplarInfo Exemplar { get; set; }
        [Ignore]
        public CARDPatientSD SD { get; set; }
        [Ignore]
        public CARDCareGiverTraining careGiverTrainings { get; set; }
    }
}
