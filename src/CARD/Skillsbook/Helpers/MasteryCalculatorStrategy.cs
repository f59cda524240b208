/*
 * Declares the strategy contract that a mastery calculator uses over one kind of skill, together
 * with the status interfaces those skills implement and the status and rule enums.
 */
using CARD.Skillsbook.Model;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using CARD.Skillsbook.Helpers;

namespace CARD.Skillsbook.Helpers
{
    /// <summary>
    /// T must expose both a MasteryStatus and an ExemplarMasteryStatus. Implementers hold the
    /// appointment, trials, criteria and skills, map skills and trials to skill IDs, and choose
    /// which sets and appointments count toward mastery or loss for one skill ID.
    /// </summary>
    public interface IMasteryCalculatorStrategy<T> where T : ISkillsStatus, ISkillsBookStatus
    {
        int AppointmentID { get; set; }
        List<Trial> Trials { get; set; }
        List<MasteryCriteria> MasteryCriteria { get; set; }
        List<T> Skills { get; set; }

        int GetSkillID(T skill);
        int GetSkillID(Trial trial);
        void SetSkillNumber(PatientSkillMastery calculatedSkill, TrialCollection.Set set);
        PatientSkillMastery ConvertToPatientSkillMastery(T skill);

        /// <summary>
        /// The loss-prevention methods pick the appointments and sets that are examined for one
        /// skill ID.
        /// </summary>
        bool CalculateLoss { get; set; }
        List<TrialCollection.Appointment> GetAppointmentsForLossPrevention(IEnumerable<TrialCollection.Appointment> appointments, int skillID);
        List<TrialCollection.Set> GetSetsForLossPrevention(IEnumerable<TrialCollection.Set> allSets, int skillID);
        TrialCollection.TrialData GetFirstTrialForSkill(TrialCollection.Set set, int skillID);
        List<TrialCollection.Set> GetSetsForMastery(IEnumerable<TrialCollection.Set> allSets, int skillID);
        bool CanBeReadyForMastery(TrialCollection.Set set);
        /// <summary>
        /// Criteria types for all items and for each item; GetTargetPercentageCorrect gives a set's
        /// target percentage for one skill.
        /// </summary>
        MasteryCriteriaType MasteryCriteriaAllType { get; }
        MasteryCriteriaType MasteryCriteriaItemType { get; }
        float GetTargetPercentageCorrect(TrialCollection.Set set, T skill);
        bool HandlesPotentiallyLost {get;}
        bool HandlesMastered {get;}
    }

    public interface ISkillsBookStatus
    {
        ExemplarMasteryStatus SkillsBookStatus { get; }
    }

    public interface ISkillsStatus
    {
        MasteryStatus Status { get; }
    }

    /// <summary>
    /// Combined status with display texts; InProgress is shown as Introduced.
    /// </summary>
    public enum CombinedStatus
    {
        None = 0,
        New = 1,
        [EnumDescription("Introduced")]
        InProgress = 2,
        [EnumDescription("Ready To Master")]
        ReadyToMaster = 3,
        [EnumDescription("Mastered")]
        Mastered = 4,
        [EnumDescription("Potentially Lost")]
        PotentiallyLost = 5
    }

    /// <summary>
    /// Members take implicit values from zero, so MustHaveConsecutiveSets is 0 and
    /// CurrentAppointmentMustBeLastInSpan is 6.
    /// </summary>
    [Flags]
    public enum MasteryRuleType
    {
        MustHaveConsecutiveSets,
        SetTotalPercentageMustBeGreaterThanOrEqualToMinimum,
        SetTargetPercentageMustBeGreaterThanOrEqualToMinimum,
        MustHaveMinimumNumberOfTherapists,
        AppointmentsMustSpanMinimumNumberOfNights,
        TenOrMoreTrialsPerSet,
        CurrentAppointmentMustBeLastInSpan,
    }
}
