using System.Collections.Generic;
using System.Linq;
using CARD.Skillsbook.Model;
using static CARD.Skillsbook.Model.TrialCollection;

namespace CARD.Skillsbook.Helpers
{
    // The other exemplar data sheets work as the NET exemplar strategy does and name their own
    // criteria types; each lists the interface again, so the calculator takes the members it
    // declares with new.

    /// <summary>
    /// DTT: an exemplar is mastered in the sets where it is the target, and mass trials, which
    /// teach the target, do not count; as a distracter it still shows a loss.
    /// </summary>
    public class DttExemplarMasteryCalculatorStrategy : NetExemplarMasteryCalculatorStrategy, IMasteryCalculatorStrategy<PatientExemplar>
    {
        public DttExemplarMasteryCalculatorStrategy(int appointmentID, List<Trial> trials, List<PatientExemplar> exemplars, List<MasteryCriteria> masteryCriteria, bool calculateLoss)
            : base(appointmentID, trials, exemplars, masteryCriteria, calculateLoss)
        {
        }

        public new MasteryCriteriaType MasteryCriteriaAllType { get { return MasteryCriteriaType.AllDttExemplar; } }
        public new MasteryCriteriaType MasteryCriteriaItemType { get { return MasteryCriteriaType.ActivityDttExemplar; } }

        public new List<Set> GetSetsForMastery(IEnumerable<Set> allSets, int skillID)
        {
            return allSets.Where(s => s.Trials.Any(t => t.ExemplarID == skillID && t.UsageType == ExemplarUsageType.Target)).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public new bool CanBeReadyForMastery(Set set)
        {
            return set.TrialType != DiscreteTrialType.MassTrial;
        }
    }

    public class ExemplarGeneralizationMasteryCalculatorStrategy : NetExemplarMasteryCalculatorStrategy, IMasteryCalculatorStrategy<PatientExemplar>
    {
        public ExemplarGeneralizationMasteryCalculatorStrategy(int appointmentID, List<Trial> trials, List<PatientExemplar> exemplars, List<MasteryCriteria> masteryCriteria, bool calculateLoss)
            : base(appointmentID, trials, exemplars, masteryCriteria, calculateLoss)
        {
        }

        public new MasteryCriteriaType MasteryCriteriaAllType { get { return MasteryCriteriaType.AllExemplarGeneralization; } }
        public new MasteryCriteriaType MasteryCriteriaItemType { get { return MasteryCriteriaType.ActivityExemplarGeneralization; } }
    }

    /// <summary>
    /// Teaching steps (TAD): each step is an exemplar of its activity.
    /// </summary>
    public class TeachingStepMasteryCalculatorStrategy : NetExemplarMasteryCalculatorStrategy, IMasteryCalculatorStrategy<PatientExemplar>
    {
        public TeachingStepMasteryCalculatorStrategy(int appointmentID, List<Trial> trials, List<PatientExemplar> teachingSteps, List<MasteryCriteria> masteryCriteria, bool calculateLoss)
            : base(appointmentID, trials, teachingSteps, masteryCriteria, calculateLoss)
        {
        }

        public new MasteryCriteriaType MasteryCriteriaAllType { get { return MasteryCriteriaType.AllTeachingStep; } }
        public new MasteryCriteriaType MasteryCriteriaItemType { get { return MasteryCriteriaType.ActivityTeachingStep; } }
    }
}
