using System.Collections.Generic;
using System.Linq;
using CARD.Skillsbook.Model;
using static CARD.Skillsbook.Model.TrialCollection; using Appointment = CARD.Skillsbook.Model.TrialCollection.Appointment;

namespace CARD.Skillsbook.Helpers
{
    /// <summary>
    /// What the exemplar data sheets share, as the NET exemplar strategy does it: a set counts
    /// for an exemplar when it holds trials of it, read oldest first, and the exemplar's own trials
    /// give its target percentage. Each sheet names its criteria types.
    /// </summary>
    public abstract class ExemplarMasteryCalculatorStrategy : IMasteryCalculatorStrategy<PatientExemplar>
    {
        protected ExemplarMasteryCalculatorStrategy(int appointmentID, List<Trial> trials, List<PatientExemplar> exemplars, List<MasteryCriteria> masteryCriteria, bool calculateLoss)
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
        public abstract MasteryCriteriaType MasteryCriteriaAllType { get; }
        public abstract MasteryCriteriaType MasteryCriteriaItemType { get; }

        public int GetSkillID(PatientExemplar skill)
        {
            return skill.ExemplarID;
        }

        public int GetSkillID(Trial trial)
        {
            return trial.ExemplarID.Value;
        }

        public void SetSkillNumber(PatientSkillMastery calculatedSkill, Set set)
        {
            if (set.TargetExemplarNumber.HasValue)
                calculatedSkill.ExemplarNumber = set.TargetExemplarNumber.Value;
        }

        public PatientSkillMastery ConvertToPatientSkillMastery(PatientExemplar skill)
        {
            return new PatientSkillMastery()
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
            return appointments.Where(a => a.ContainsExemplarID(skillID) && a.ContainsSetWithTrialTypeQualifyingForMastery()).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public List<Set> GetSetsForLossPrevention(IEnumerable<Set> allSets, int skillID)
        {
            return allSets.Where(s => s.ContainsExemplarID(skillID)).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public TrialData GetFirstTrialForSkill(Set set, int skillID)
        {
            return set.GetFirstTrialForExemplar(skillID);
        }

        public virtual List<Set> GetSetsForMastery(IEnumerable<Set> allSets, int skillID)
        {
            return allSets.Where(s => s.ContainsExemplarID(skillID)).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public virtual bool CanBeReadyForMastery(Set set)
        {
            return true;
        }

        public float GetTargetPercentageCorrect(Set set, PatientExemplar target)
        {
            return set.ExemplarPercentCorrect(target.ExemplarID);
        }

        public bool HandlesPotentiallyLost
        {
            get { return true; }
        }

        public bool HandlesMastered
        {
            get { return true; }
        }
    }

    /// <summary>
    /// DTT: an exemplar is mastered in the sets where it is the target, and mass trials, which
    /// teach the target, do not count; as a distracter it still shows a loss.
    /// </summary>
    public class DttExemplarMasteryCalculatorStrategy : ExemplarMasteryCalculatorStrategy
    {
        public DttExemplarMasteryCalculatorStrategy(int appointmentID, List<Trial> trials, List<PatientExemplar> exemplars, List<MasteryCriteria> masteryCriteria, bool calculateLoss)
            : base(appointmentID, trials, exemplars, masteryCriteria, calculateLoss)
        {
        }

        public override MasteryCriteriaType MasteryCriteriaAllType { get { return MasteryCriteriaType.AllDttExemplar; } }
        public override MasteryCriteriaType MasteryCriteriaItemType { get { return MasteryCriteriaType.ActivityDttExemplar; } }

        public override List<Set> GetSetsForMastery(IEnumerable<Set> allSets, int skillID)
        {
            return allSets.Where(s => s.Trials.Any(t => t.ExemplarID == skillID && t.UsageType == ExemplarUsageType.Target)).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public override bool CanBeReadyForMastery(Set set)
        {
            return set.TrialType != DiscreteTrialType.MassTrial;
        }
    }

    public class ExemplarGeneralizationMasteryCalculatorStrategy : ExemplarMasteryCalculatorStrategy
    {
        public ExemplarGeneralizationMasteryCalculatorStrategy(int appointmentID, List<Trial> trials, List<PatientExemplar> exemplars, List<MasteryCriteria> masteryCriteria, bool calculateLoss)
            : base(appointmentID, trials, exemplars, masteryCriteria, calculateLoss)
        {
        }

        public override MasteryCriteriaType MasteryCriteriaAllType { get { return MasteryCriteriaType.AllExemplarGeneralization; } }
        public override MasteryCriteriaType MasteryCriteriaItemType { get { return MasteryCriteriaType.ActivityExemplarGeneralization; } }
    }

    /// <summary>
    /// Teaching steps (TAD): each step is an exemplar of its activity.
    /// </summary>
    public class TeachingStepMasteryCalculatorStrategy : ExemplarMasteryCalculatorStrategy
    {
        public TeachingStepMasteryCalculatorStrategy(int appointmentID, List<Trial> trials, List<PatientExemplar> teachingSteps, List<MasteryCriteria> masteryCriteria, bool calculateLoss)
            : base(appointmentID, trials, teachingSteps, masteryCriteria, calculateLoss)
        {
        }

        public override MasteryCriteriaType MasteryCriteriaAllType { get { return MasteryCriteriaType.AllTeachingStep; } }
        public override MasteryCriteriaType MasteryCriteriaItemType { get { return MasteryCriteriaType.ActivityTeachingStep; } }
    }
}
