using System.Collections.Generic;
using System.Linq;
using CARD.Skillsbook.Model;
using static CARD.Skillsbook.Model.TrialCollection; using Appointment = CARD.Skillsbook.Model.TrialCollection.Appointment;
using CARD.Skillsbook.Helpers;

namespace CARD.Skillsbook.Helpers
{
    public class MasteryRule
    {
        public MasteryRuleType RuleType { get; set; }
        public int RequiredValue { get; set; }
        public int ActualValue { get; set; }
        public bool IsPassed { get; set; }
    }

    public class PotentiallyLostAppointment
    {
        public bool IsFirstSkillIncorrect {get;set;}
        public Appointment Appointment { get; set; }
    }

    /// <summary>
    /// Supplies exemplar-specific selection, ordering and criteria types; the shared calculator does
    /// the mastery and loss logic.
    /// </summary>
    public class NetExemplarMasteryCalculatorStrategy : IMasteryCalculatorStrategy<PatientExemplar>
    {
        public NetExemplarMasteryCalculatorStrategy(int appointmentID, List<Trial> trials, List<PatientExemplar> exemplars, List<MasteryCriteria> masteryCriteria, bool calculateLoss)
        {
            this.AppointmentID = appointmentID;
            this.Trials = trials;
            this.Skills = exemplars;
            this.MasteryCriteria = masteryCriteria;
            this.CalculateLoss = calculateLoss;
        }

        public int AppointmentID { get; set; }
        public List<Trial> Trials { get; set; }
        public List<MasteryCriteria> MasteryCriteria { get; set; }
        public List<PatientExemplar> Skills { get; set; }
        public bool CalculateLoss { get; set; }

        public int GetSkillID(PatientExemplar skill)
        {
            return skill.ExemplarID;
        }

        public int GetSkillID(Trial trial)
        {
            // Assumes the trial belongs to an exemplar; a trial with no ExemplarID throws here.
            return trial.ExemplarID.Value;
        }

        public void SetSkillNumber(PatientSkillMastery calculatedSkill, Set set)
        {
            // Leaves the existing ExemplarNumber in place when the set names no target exemplar
            // number.
            if (set.TargetExemplarNumber.HasValue)
                calculatedSkill.ExemplarNumber = set.TargetExemplarNumber.Value;
        }

        public PatientSkillMastery ConvertToPatientSkillMastery(PatientExemplar skill)
        {
            // NewStatus starts at None so a status is set only when the calculation decides one.
            return new Model.PatientSkillMastery()
            {
                PatientID = skill.PatientID,
                LessonID = skill.LessonID,
                QuestionID = skill.QuestionID,
                ExemplarID = skill.ExemplarID,
                ExemplarNumber = skill.ExemplarNumber,
                ExistingSkillObject = skill,
                NewStatus = CombinedStatus.None
            };
        }

        public List<Appointment> GetAppointmentsForLossPrevention(IEnumerable<Appointment> appointments, int skillID)
        {
            // Only sessions that contain this exemplar and at least one set whose trial type counts
            // toward mastery are kept, ordered by first trial date so the loss check reads them
            // oldest first.
            return appointments.Where(a => a.ContainsExemplarID(skillID) && a.ContainsSetWithTrialTypeQualifyingForMastery()).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public List<Set> GetSetsForLossPrevention(IEnumerable<Set> allSets, int skillID)
        {
            // Unlike session selection, sets are not filtered by trial type here, only by whether
            // they contain the exemplar; ordered oldest first.
            return allSets.Where(s => s.ContainsExemplarID(skillID)).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public TrialData GetFirstTrialForSkill(Set set, int skillID)
        {
           return set.GetFirstTrialForExemplar(skillID);
        }

        public List<Set> GetSetsForMastery(IEnumerable<Set> allSets, int skillID)
        {
            // Same selection and date order as for loss prevention, so mastery and loss read the
            // same sequence of sets.
            return allSets.Where(s => s.ContainsExemplarID(skillID)).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public bool CanBeReadyForMastery(Set set)
        {
            // Every set may count toward mastery for net exemplars; no per-set readiness condition
            // applies.
            return true;
        }


        public Model.MasteryCriteriaType MasteryCriteriaAllType
        {
            get
            {
                return Model.MasteryCriteriaType.AllNetExemplar;
            }
        }


        public Model.MasteryCriteriaType MasteryCriteriaItemType
        {
            get
            {
                return Model.MasteryCriteriaType.ActivityNetExemplar;
            }
        }


        /// <summary>
        /// Correctness is read for this exemplar alone within the set, not across the whole set.
        /// </summary>
        public float GetTargetPercentageCorrect(Set set, PatientExemplar target)
        {
            return set.ExemplarPercentCorrect(target.ExemplarID);
        }


        public bool HandlesPotentiallyLost
        {
            get
            {
                return true;
            }
        }


        public bool HandlesMastered
        {
            get
            {
                return true;
            }
        }
    }
}
