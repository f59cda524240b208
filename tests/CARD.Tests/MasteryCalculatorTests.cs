/*
 * Checks MasteryCalculator's status decisions for one skill on each of the five sheet kinds, with
 * the same synthetic history and criteria for all of them. Appointments builds the trial history.
 * Calculate picks the criteria type and calculator method for the sheet and returns the single
 * result for the newest appointment. The theories then compare NewStatus, IsStatusChanged and
 * individual rules. The Sheet names are parsed into WorksheetType and DiscreteTrialType, except
 * TeachingStep and the Dtt trial type, which are mapped by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Skillsbook.Helpers;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    public class MasteryCalculatorTests
    {
        /// <summary>
        /// Public because it appears in the parameters of the public theory methods.
        /// </summary>
        public enum Sheet { NetSD, Dtt, NetExemplar, ExemplarGeneralization, TeachingStep }

        const int SkillID = 9;
        static readonly DateTime firstDay = new DateTime(2026, 3, 2, 9, 0, 0);

        /// <summary>
        /// One set of five trials of the skill per appointment, an appointment a day, by the
        /// therapists given; the responses are the same in every appointment unless the first
        /// trials are given.
        /// </summary>
        static List<Trial> Appointments(Sheet sheet, int[] therapists, bool[] responses, bool[] firstResponses = null)
        {
            // TeachingStep maps to the Tad sheet and TAD trials, and Dtt trials use
            // RandomRotation. Every other name parses straight into both enums, so renaming one of
            // their members makes Enum.Parse throw.
            var worksheetType = sheet == Sheet.TeachingStep ? WorksheetType.Tad : (WorksheetType)Enum.Parse(typeof(WorksheetType), sheet.ToString());
            var trialType = sheet == Sheet.Dtt ? DiscreteTrialType.RandomRotation : sheet == Sheet.TeachingStep ? DiscreteTrialType.TAD : (DiscreteTrialType)Enum.Parse(typeof(DiscreteTrialType), sheet.ToString());
            // Appointment a gets ID 100 + a and starts a days after firstDay. Trial t is numbered
            // t + 1 and created t minutes in. For example, three therapists and ten responses give
            // 30 trials in appointments 100 to 102.
            return therapists.SelectMany((therapistID, a) => responses.Select((correct, t) => new Trial
            {
                AppointmentID = 100 + a,
                AppointmentStartTime = firstDay.AddDays(a),
                PatientID = 1,
                TherapistID = therapistID,
                SDID = sheet == Sheet.NetSD ? SkillID : (int?)null,
                ExemplarID = sheet == Sheet.NetSD ? (int?)null : SkillID,
                SetNumber = 1,
                TrialNumber = t + 1,
                TrialType = trialType,
                WorksheetType = worksheetType,
                UsageType = ExemplarUsageType.Target,
                Response = (t == 0 && firstResponses != null ? firstResponses[a] : correct) ? DiscreteTrialResponseType.Correct : DiscreteTrialResponseType.Incorrect,
                DateCreated = firstDay.AddDays(a).AddMinutes(t)
            })).ToList();
        }

        /// <summary>
        /// The skill's result for the newest appointment, under criteria of the sheet's own type:
        /// 80 % of all and of target trials, more than two nights, two therapists.
        /// </summary>
        static PatientSkillMastery Calculate(Sheet sheet, List<Trial> trials, MasteryStatus status)
        {
            // IDs rise with the day, so the highest ID is the newest appointment.
            int current = trials.Max(t => t.AppointmentID);
            var allType = new Dictionary<Sheet, MasteryCriteriaType>
            {
                { Sheet.NetSD, MasteryCriteriaType.AllNetSD }, { Sheet.Dtt, MasteryCriteriaType.AllDttExemplar }, { Sheet.NetExemplar, MasteryCriteriaType.AllNetExemplar },
                { Sheet.ExemplarGeneralization, MasteryCriteriaType.AllExemplarGeneralization }, { Sheet.TeachingStep, MasteryCriteriaType.AllTeachingStep }
            }[sheet];
            // Nights = 2 is expected to let three nights pass and two fail, matching the summary's
            // "more than two nights".
            var criteria = new List<MasteryCriteria> { new MasteryCriteria { Type = allType, PercentageAll = 0.8, PercentageTargets = 0.8, Nights = 2, Therapists = 2 } };
            var exemplars = new List<PatientExemplar> { new PatientExemplar { PatientID = 1, LessonID = 3, QuestionID = 5, ExemplarID = SkillID, Status = status } };
            switch (sheet)
            {
                case Sheet.NetSD:
                    // Each calculator returns a list, and with one skill and one criteria entry a
                    // single result is expected.
                    return MasteryCalculator.CalculateSDStats(current, trials, new List<PatientSD> { new PatientSD { PatientID = 1, LessonID = 3, SDID = SkillID, Status = status } }, criteria).Single();
                case Sheet.TeachingStep:
                    return MasteryCalculator.CalculateTeachingStepStats(current, trials, exemplars, criteria).Single();
                default:
                    return MasteryCalculator.CalculateExemplarStats(current, trials, exemplars, criteria, (WorksheetType)Enum.Parse(typeof(WorksheetType), sheet.ToString())).Single();
            }
        }

        /// <summary>
        /// nineOfTen is 90% correct and clears both 80% thresholds. fourOfFive is exactly 80%.
        /// mostlyWrong is 40% correct and starts with a wrong trial.
        /// </summary>
        static readonly bool[] nineOfTen = { true, true, true, true, true, true, true, true, false, true };
        static readonly bool[] mostlyWrong = { false, true, false, false, true };
        static readonly bool[] fourOfFive = { true, true, true, true, false };

        [Theory]
        [InlineData(Sheet.NetSD)]
        [InlineData(Sheet.Dtt)]
        [InlineData(Sheet.NetExemplar)]
        [InlineData(Sheet.ExemplarGeneralization)]
        [InlineData(Sheet.TeachingStep)]
        public void A_skill_in_progress_is_ready_to_master_after_qualifying_sets_on_three_nights_with_two_therapists(Sheet sheet)
        {
            // Therapists 21, 22 and 21 over three days give two therapists and three nights at 90%
            // each, so every rule passes.
            var ready = Calculate(sheet, Appointments(sheet, new[] { 21, 22, 21 }, nineOfTen), MasteryStatus.InProgress);
            Assert.Equal(CombinedStatus.ReadyToMaster, ready.NewStatus);
            Assert.All(ready.Rules, r => Assert.True(r.IsPassed));

            // Three nights with one therapist fail the therapist rule, and the status is not
            // changed.
            var oneTherapist = Calculate(sheet, Appointments(sheet, new[] { 21, 21, 21 }, nineOfTen), MasteryStatus.InProgress);
            Assert.False(oneTherapist.IsStatusChanged);
            Assert.False(oneTherapist.Rules.Single(r => r.RuleType == MasteryRuleType.MustHaveMinimumNumberOfTherapists).IsPassed);

            // Two appointments cover only two nights, which is not enough.
            var twoNights = Calculate(sheet, Appointments(sheet, new[] { 21, 22 }, nineOfTen), MasteryStatus.InProgress);
            Assert.False(twoNights.IsStatusChanged);

            // With a wrong first trial, fourOfFive drops to 3 of 5 (60%). So the first two
            // appointments fall below 80% and the last two reach it, and the nights rule reports
            // 2.
            var runOnTwoNights = Calculate(sheet, Appointments(sheet, new[] { 21, 22, 21, 22 }, fourOfFive, new[] { false, false, true, true }), MasteryStatus.InProgress);
            Assert.False(runOnTwoNights.IsStatusChanged);
            Assert.Equal(2, runOnTwoNights.Rules.Single(r => r.RuleType == MasteryRuleType.AppointmentsMustSpanMinimumNumberOfNights).ActualValue);
        }

        [Theory]
        [InlineData(Sheet.NetSD)]
        [InlineData(Sheet.Dtt)]
        [InlineData(Sheet.NetExemplar)]
        [InlineData(Sheet.ExemplarGeneralization)]
        [InlineData(Sheet.TeachingStep)]
        public void A_mastered_skill_is_potentially_lost_after_its_first_trial_is_wrong_in_three_appointments(Sheet sheet)
        {
            // Each of the three appointments starts with a wrong first trial, so a mastered skill
            // becomes PotentiallyLost.
            var lost = Calculate(sheet, Appointments(sheet, new[] { 21, 22, 21 }, mostlyWrong), MasteryStatus.Mastered);
            Assert.Equal(CombinedStatus.PotentiallyLost, lost.NewStatus);

            // A correct first trial in the middle appointment breaks the run of wrong first
            // trials, so the skill stays Mastered even though every appointment is mostly wrong.
            var rightInBetween = Calculate(sheet, Appointments(sheet, new[] { 21, 22, 21 }, mostlyWrong, new[] { false, true, false }), MasteryStatus.Mastered);
            Assert.Equal(CombinedStatus.Mastered, rightInBetween.NewStatus);
        }
    }
}
