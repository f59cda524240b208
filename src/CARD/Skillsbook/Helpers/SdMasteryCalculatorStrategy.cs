/*
 * Supplies the per-SD rules a mastery calculation asks for: reading an SD's ID from a skill or a
 * trial, choosing the sets and appointments to examine for mastery and loss prevention, building
 * the result record and naming the criteria types. Every set or appointment list it returns is
 * ordered oldest first by FirstTrialDate. It keeps the constructor's inputs as settable properties
 * but none of its own methods reads them.
 */
using System.Collections.Generic;
using System.Linq;
using CARD.Skillsbook.Model;
using static CARD.Skillsbook.Model.TrialCollection; using Appointment = CARD.Skillsbook.Model.TrialCollection.Appointment;

namespace CARD.Skillsbook.Helpers
{
    /// <summary>
    /// Supplies activity (SD) selection and criteria types: a set counts for an SD when it holds
    /// trials of it, and the SD's own trials in the set give its target percentage.
    /// </summary>
    public class SdMasteryCalculatorStrategy : IMasteryCalculatorStrategy<PatientSD>
    {
        public SdMasteryCalculatorStrategy(int appointmentID, List<Trial> trials, List<PatientSD> sds, List<MasteryCriteria> masteryCriteria, bool calculateLoss)
        {
            this.AppointmentID = appointmentID;
            this.Trials = trials;
            this.Skills = sds;
            this.MasteryCriteria = masteryCriteria;
            this.CalculateLoss = calculateLoss;
        }

        public int AppointmentID { get; set; }
        public List<Trial> Trials { get; set; }
        public List<MasteryCriteria> MasteryCriteria { get; set; }
        public List<PatientSD> Skills { get; set; }
        public bool CalculateLoss { get; set; }

        public int GetSkillID(PatientSD skill)
        {
            return skill.SDID;
        }

        public int GetSkillID(Trial trial)
        {
            // Relies on the trial having an SDID; a trial with no value there makes Value throw.
            return trial.SDID.Value;
        }

        /// <summary>
        /// An activity has no number, so nothing is set.
        /// </summary>
        public void SetSkillNumber(PatientSkillMastery calculatedSkill, Set set)
        {
        }

        public PatientSkillMastery ConvertToPatientSkillMastery(PatientSD skill)
        {
            // QuestionID carries the SDID, and the status starts at None for the calculator to
            // fill.
            return new PatientSkillMastery()
            {
                PatientID = skill.PatientID,
                LessonID = skill.LessonID,
                QuestionID = skill.SDID,
                ExistingSkillObject = skill,
                NewStatus = CombinedStatus.None
            };
        }

        public List<Appointment> GetAppointmentsForLossPrevention(IEnumerable<Appointment> appointments, int skillID)
        {
            // An appointment needs both a trial of the SD and a set whose trial type qualifies for
            // mastery, a stricter test than GetSetsForLossPrevention applies to sets.
            return appointments.Where(a => a.ContainsSDID(skillID) && a.ContainsSetWithTrialTypeQualifyingForMastery()).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public List<Set> GetSetsForLossPrevention(IEnumerable<Set> allSets, int skillID)
        {
            return allSets.Where(s => s.ContainsSDID(skillID)).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public TrialData GetFirstTrialForSkill(Set set, int skillID)
        {
            return set.GetFirstTrialForSD(skillID);
        }

        public List<Set> GetSetsForMastery(IEnumerable<Set> allSets, int skillID)
        {
            // Same filter as for loss prevention: every set holding the SD counts.
            return allSets.Where(s => s.ContainsSDID(skillID)).OrderBy(s => s.FirstTrialDate).ToList();
        }

        public bool CanBeReadyForMastery(Set set)
        {
            // No set is excluded here, unlike the DTT exemplar strategy, which drops mass-trial
            // sets.
            return true;
        }

        public MasteryCriteriaType MasteryCriteriaAllType
        {
            get { return MasteryCriteriaType.AllNetSD; }
        }

        public MasteryCriteriaType MasteryCriteriaItemType
        {
            get { return MasteryCriteriaType.ActivityNetSD; }
        }

        public float GetTargetPercentageCorrect(Set set, PatientSD target)
        {
            // Only the target SD's trials in the set give the percentage, not the whole set.
            return set.SDPercentCorrect(target.SDID);
        }

        public bool HandlesPotentiallyLost
        {
            // Both answers are true, so the calculator handles potential loss and mastery for SDs
            // alike.
            get { return true; }
        }

        public bool HandlesMastered
        {
            get { return true; }
        }
    }
}
