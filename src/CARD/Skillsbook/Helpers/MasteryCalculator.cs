/*
 * Decides, for each skill, whether one appointment's trials move it to a new mastery status, and
 * returns a PatientSkillMastery record for each skill it evaluates. The public entry points build
 * an IMasteryCalculatorStrategy for SDs, exemplars or teaching steps and pass it to
 * CalculateStats. CalculateStats groups the strategy's trials into appointments and sets, then
 * routes each skill by its combined status. New skills go to CalculateIntroduced, InProgress
 * skills to CalculateReadyToMaster, and Mastered or PotentiallyLost skills through the loss and
 * regain checks. Every record starts at its existing status through UpdateSkillMastery, so records
 * whose status did not move are returned too.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Helpers
{
    public static class MasteryCalculator
    {
        public static List<PatientSkillMastery> CalculateSDStats(int appointmentID, List<Trial> trials, List<PatientSD> sds, List<MasteryCriteria> masteryCriteria, bool calculateLoss = true)
        {
            var masteryStrategy = new SdMasteryCalculatorStrategy(appointmentID, trials, sds, masteryCriteria, calculateLoss);
            return CalculateStats(masteryStrategy);
        }

        public static List<PatientSkillMastery> CalculateExemplarStats(int appointmentID, List<Trial> trials, List<PatientExemplar> exemplars, List<MasteryCriteria> masteryCriteria, WorksheetType worksheetType, bool calculateLoss = true)
        {
            return CalculateStats(ExemplarStrategy(appointmentID, trials, exemplars, masteryCriteria, worksheetType, calculateLoss));
        }

        /// <summary>
        /// The exemplar worksheet's strategy; null for a worksheet type with none.
        /// </summary>
        public static IMasteryCalculatorStrategy<PatientExemplar> ExemplarStrategy(int appointmentID, List<Trial> trials, List<PatientExemplar> exemplars, List<MasteryCriteria> masteryCriteria, WorksheetType worksheetType, bool calculateLoss)
        {
            IMasteryCalculatorStrategy<PatientExemplar> masteryStrategy = null;
            // NetExemplar and NetExemplarTemplate share one strategy; each worksheet type matches
            // at most one branch.
            if (worksheetType == WorksheetType.Dtt) { masteryStrategy = new DttExemplarMasteryCalculatorStrategy(appointmentID, trials, exemplars, masteryCriteria, calculateLoss); }
            else if(worksheetType == WorksheetType.NetExemplar || worksheetType == WorksheetType.NetExemplarTemplate) { masteryStrategy = new NetExemplarMasteryCalculatorStrategy(appointmentID, trials, exemplars, masteryCriteria, calculateLoss); }
            else if(worksheetType == WorksheetType.ExemplarGeneralization) { masteryStrategy = new ExemplarGeneralizationMasteryCalculatorStrategy(appointmentID, trials, exemplars, masteryCriteria, calculateLoss); }
            return masteryStrategy;
        }

        public static List<PatientSkillMastery> CalculateTeachingStepStats(int appointmentID, List<Trial> trials, List<PatientExemplar> teachingSteps, List<MasteryCriteria> masteryCriteria, bool calculateLoss = true)
        {
            var masteryStrategy = new TeachingStepMasteryCalculatorStrategy(appointmentID, trials, teachingSteps, masteryCriteria, calculateLoss);
            return CalculateStats(masteryStrategy);
        }

        private static List<PatientSkillMastery> CalculateStats<T>(IMasteryCalculatorStrategy<T> masteryStrategy) where T : ISkillsStatus, ISkillsBookStatus {
            var results = new List<PatientSkillMastery>();

            // First throws InvalidOperationException when no trial belongs to the strategy's
            // appointment, so the trials passed in must include that appointment's. Only New
            // skills use thisAppointment; the other checks get the full appointment list.
            var trialCollection = new TrialCollection(masteryStrategy.Trials);
            var appointments = trialCollection.SummarizeByAppointmentAndSet();
            var thisAppointment = appointments.Where(a => a.AppointmentID == masteryStrategy.AppointmentID).First();

            foreach (var skill in masteryStrategy.Skills)
            {
                // GetCombinedStatus returns None for status pairs it does not map, and None has no
                // case below, so such skills get no record.
                var combinedStatus = GetCombinedStatus(skill.Status, skill.SkillsBookStatus);
                var skillID = masteryStrategy.GetSkillID(skill);
                PatientSkillMastery psm = null;

                switch (combinedStatus)
                {
                    case CombinedStatus.New:
                        psm = CalculateIntroduced(masteryStrategy, thisAppointment, skill, skillID);
                        break;
                    case CombinedStatus.InProgress:
                        psm = CalculateReadyToMaster(masteryStrategy, appointments, skill, skillID);
                        break;
                    // A skill already ready to master gets no record; moving it on is left to
                    // callers.
                    case CombinedStatus.ReadyToMaster:
                        break;
                    case CombinedStatus.Mastered:
                        // Without HandlesMastered, psm stays null and the skill is left out. With
                        // it, the loss check runs first. If the skill also has a fresh qualifying
                        // run ending in this appointment, that result replaces the loss result,
                        // and its NewStatus is set back to the existing Mastered status. The
                        // record then carries the run's rules and date but no status move.
                        if(masteryStrategy.HandlesMastered)
                        {
                            psm = CalculatePotentiallyLost(masteryStrategy, appointments, skill, skillID);
                            if(psm.IsStatusChanged)
                            {
                                var readyToMasterResult = CalculateReadyToMaster(masteryStrategy, appointments, skill, skillID);
                                if(readyToMasterResult.IsStatusChanged)
                                {
                                    psm = readyToMasterResult;
                                    psm.NewStatus = psm.ExistingStatus;
                                }
                            }
                        }
                        break;
                    case CombinedStatus.PotentiallyLost:
                        if(masteryStrategy.HandlesPotentiallyLost)
                        {
                            psm = CalculateReadyToMaster(masteryStrategy, appointments, skill, skillID);
                            if(psm.IsStatusChanged)
                            {
                                // A potentially lost skill that meets the run criteria again
                                // returns to Mastered, not ReadyToMaster.
                                psm.NewStatus = CombinedStatus.Mastered;
                            }
                        }
                        break;
                }
                // Only skills left with a null psm are dropped; records with an unchanged status
                // are still added.
                if (psm != null) { results.Add(psm); }
            }
            return results;
        }

        private static PatientSkillMastery CalculateReadyToMaster<T>(
            IMasteryCalculatorStrategy<T> masteryStrategy,
            List<TrialCollection.Appointment> appointments,
            T skill,
            int skillID) where T : ISkillsStatus, ISkillsBookStatus
        {
            // The first appointment supplies the default status date. The list cannot be empty,
            // because CalculateStats already found the current appointment in it.
            var thisAppointment = appointments.First();
            // The same list object is stored in result.Rules before any rule is added, so rules
            // appended below appear on the result whether or not the status changes.
            var rules = new List<MasteryRule>();
            PatientSkillMastery result = masteryStrategy.ConvertToPatientSkillMastery(skill);
            UpdateSkillMastery(result, thisAppointment.AppointmentStartTime, ExemplarUsageType.Target, rules);
            var isStatusChanged = false;

            // Sets from every appointment are merged in time order, so a run of sets can span
            // appointments.
            var allSets = appointments.SelectMany(a => a.Sets).OrderBy(s => s.FirstTrialDate).ToList();
            var sets = masteryStrategy.GetSetsForMastery(allSets, skillID);
            var hasSets = sets.Count() > 0;
            // With no criteria or no relevant sets, the result is returned at its existing status
            // with an empty rule list.
            var canMeetSkillCriteria = masteryStrategy.MasteryCriteria != null && hasSets;
            if (canMeetSkillCriteria)
            {
                var firstSet = sets.First();
                masteryStrategy.SetSkillNumber(result, firstSet);
                var criteria = MasteryCriteria.LookupCriteria(
                    masteryStrategy.MasteryCriteriaItemType,
                    masteryStrategy.MasteryCriteriaAllType,
                    masteryStrategy.MasteryCriteria,
                    result.PatientID,
                    result.QuestionID);

                // percentage criteria
                var consecutiveSets = GroupWhile(sets, (s1, s2) =>
                            masteryStrategy.CanBeReadyForMastery(s1) && masteryStrategy.CanBeReadyForMastery(s2) &&
                            s1.PercentCorrect >= criteria.PercentageAll && s2.PercentCorrect >= criteria.PercentageAll &&
                            masteryStrategy.GetTargetPercentageCorrect(s1, skill) >= criteria.PercentageTargets && masteryStrategy.GetTargetPercentageCorrect(s2, skill) >= criteria.PercentageTargets).LastOrDefault();

                // consecutiveSets is the latest run in which every adjacent pair passes the
                // strategy check and both percentage thresholds. GroupWhile drops groups under
                // two, so a lone qualifying set never counts. Example with PercentageAll 80 and
                // the target test passing: percentages 90, 85, 60, 95, 92, 91 form runs [90,85]
                // and [95,92,91]. The last run is kept, so the count is 3. If no run exists,
                // LastOrDefault gives null and the count is 0.
                var countConsecutiveSetsMet = consecutiveSets != null ? consecutiveSets.Count() : 0;
                var isMetConsecutiveSets = countConsecutiveSetsMet >= 2;
                rules.Add(new MasteryRule()
                {
                    RuleType = MasteryRuleType.MustHaveConsecutiveSets,
                    ActualValue = countConsecutiveSetsMet,
                    RequiredValue = 2,
                    IsPassed = isMetConsecutiveSets
                });

                if (isMetConsecutiveSets)
                {
                    thisAppointment =
                        appointments.Where(a => a.AppointmentID == consecutiveSets.First().AppointmentID).Single();
                    // Single throws if two appointments in the list share this ID.
                    var lastAppointment =
                        appointments.Where(a => a.AppointmentID == consecutiveSets.Last().AppointmentID).Single();
                    // The status date is the start of the run's final appointment, in the sortable
                    // yyyy-MM-ddTHH:mm:ss format.
                    result.StatusDate = lastAppointment.AppointmentStartTime.ToString("s");

                    // separation metrics
                    var countNights = consecutiveSets.Join(appointments, c => c.AppointmentID,
                                                           a => a.AppointmentID, (c, a) => a.AppointmentDate).Distinct()
                                                           .Count();
                    // Counts distinct dates of the run's own appointments. The test is strictly
                    // greater, so Nights = 2 needs 3 distinct dates.
                    var isNightsMet = countNights > criteria.Nights;
                    rules.Add(new MasteryRule()
                    {
                        RuleType = MasteryRuleType.AppointmentsMustSpanMinimumNumberOfNights,
                        ActualValue = countNights,
                        RequiredValue = criteria.Nights,
                        IsPassed = isNightsMet
                    });

                    var currentAppointmentID = masteryStrategy.AppointmentID;
                    // If a later set broke the run, or the current appointment has no sets for the
                    // skill, the last run ends in an earlier appointment and this rule fails. A
                    // skill therefore only becomes ready to master in the appointment that
                    // completes its run.
                    var isLastAppointment = (currentAppointmentID == lastAppointment.AppointmentID);
                    rules.Add(new MasteryRule()
                    {
                        RuleType = MasteryRuleType.CurrentAppointmentMustBeLastInSpan,
                        ActualValue = lastAppointment.AppointmentID,
                        RequiredValue = currentAppointmentID,
                        IsPassed = isLastAppointment
                    });

                    // minimum therapists
                    var countTherapists = consecutiveSets.Join(appointments, c => c.AppointmentID,
                                                               a => a.AppointmentID, (c, a) => a.TherapistID).Distinct()
                                                               .Count();
                    // Unlike nights, this test is inclusive: with Therapists 2, a run over three
                    // appointments holding two distinct therapist IDs passes.
                    var isTherapistsMet = countTherapists >= criteria.Therapists;
                    rules.Add(new MasteryRule()
                      {
                          RuleType = MasteryRuleType.MustHaveMinimumNumberOfTherapists,
                          ActualValue = countTherapists,
                          RequiredValue = criteria.Therapists,
                          IsPassed = isTherapistsMet
                      });

                    // All four rules must pass for the status to change. Every rule is still
                    // recorded, with IsPassed false on those that failed.
                    isStatusChanged = isMetConsecutiveSets && isNightsMet && isLastAppointment && isTherapistsMet;
                }

                if (isStatusChanged)
                {
                    result.NewStatus = CombinedStatus.ReadyToMaster;
                }
            }

            return result;
        }

        private static PatientSkillMastery CalculateIntroduced<T>(
            IMasteryCalculatorStrategy<T> masteryStrategy,
            TrialCollection.Appointment appointment,
            T skill,
            int skillID) where T : ISkillsStatus, ISkillsBookStatus
        {
            PatientSkillMastery result = masteryStrategy.ConvertToPatientSkillMastery(skill);
            UpdateSkillMastery(result, appointment.AppointmentStartTime, ExemplarUsageType.Target, new List<MasteryRule>());

            // Only sets in the current appointment count for introduction.
            var hasSets = masteryStrategy.GetSetsForMastery(appointment.Sets, skillID).Count > 0;
            // Created also maps to combined New, but only MasteryStatus.New passes this test, so a
            // Created skill keeps its status here.
            var isNew = skill.Status == MasteryStatus.New && hasSets;
            if (isNew)
            {
                result.NewStatus = CombinedStatus.InProgress;
            }
            return result;
        }

        private static PatientSkillMastery CalculatePotentiallyLost<T>(
            IMasteryCalculatorStrategy<T> masteryStrategy,
            List<TrialCollection.Appointment> appointments,
            T skill,
            int skillID) where T : ISkillsStatus, ISkillsBookStatus
        {
            // The result starts with usage None and the first appointment's start as its date.
            PatientSkillMastery result = masteryStrategy.ConvertToPatientSkillMastery(skill);

            var thisAppointment = appointments.First();
            UpdateSkillMastery(result, thisAppointment.AppointmentStartTime, ExemplarUsageType.None, new List<MasteryRule>());

            var appointmentsWithIncorrect = new List<PotentiallyLostAppointment>();

            if (masteryStrategy.CalculateLoss)
            {
                // The strategy chooses which appointments count for loss.
                var previousAppointments = masteryStrategy.GetAppointmentsForLossPrevention(appointments, skillID);

                // only look at the most recent 3
                var appointmentsToCheck = previousAppointments
                        .OrderByDescending(s => s.FirstTrialDate)
                        .Take(3)
                        .OrderBy(s => s.FirstTrialDate).ToList();

                // At most the three latest appointments are checked, oldest first, so GroupWhile
                // sees them in time order.
                foreach (var a in appointmentsToCheck)
                {
                    var sets = a.Sets;
                    var relevantSets = masteryStrategy.GetSetsForLossPrevention(sets, skillID);
                    // A skipped appointment leaves fewer than three entries, and then no run of
                    // three can form.
                    if(relevantSets.Count == 0) { continue; }

                    var firstSet = relevantSets.First();
                    // Only the first trial of the skill in the first relevant set is judged.
                    var firstTrial = masteryStrategy.GetFirstTrialForSkill(firstSet, skillID);

                    var appt = new PotentiallyLostAppointment()
                     {
                         Appointment = a,
                         IsFirstSkillIncorrect = !firstTrial.IsCorrect
                     };
                    appointmentsWithIncorrect.Add(appt);
                }

                if (appointmentsWithIncorrect.Count > 0)
                {
                    // potentially lost triggers when 3 consecutive appointments were incorrect
                    var discrepancies = GroupWhile(appointmentsWithIncorrect, (a1, a2) => a1.IsFirstSkillIncorrect && a2.IsFirstSkillIncorrect, 3);
                    // The condition needs both neighbours incorrect, and the minimum group size is
                    // three. With at most three entries, a discrepancy exists only when all three
                    // checked appointments began with an incorrect trial. For example, incorrect,
                    // incorrect, correct yields nothing.
                    var foundDiscrepancies = discrepancies.Count();

                    if ( foundDiscrepancies >= 1)
                    {
                        result.UsageType = ExemplarUsageType.None;
                        result.NewStatus = CombinedStatus.PotentiallyLost;
                        // The status date is the start of the latest appointment in the failing
                        // run.
                        result.StatusDate = discrepancies.Last().Last().Appointment.AppointmentStartTime.ToString("s"); // with regards to date
                    }
                }

            }

            // When CalculateLoss is false, or no run is found, the status stays as it was.
            return result;
        }

        private static void UpdateSkillMastery(PatientSkillMastery changedSkill, DateTime statusDate, ExemplarUsageType usageType, List<MasteryRule> rules)
        {
            var existingSkill = changedSkill.ExistingSkillObject;

            // Both casts throw InvalidCastException unless ExistingSkillObject implements both
            // interfaces. NewStatus is reset to the existing status, so each calculation starts
            // out unchanged until a check sets it.
            changedSkill.ExistingStatus = GetCombinedStatus(((ISkillsStatus)existingSkill).Status, ((ISkillsBookStatus)existingSkill).SkillsBookStatus);
            changedSkill.NewStatus = changedSkill.ExistingStatus;
            changedSkill.StatusDate = statusDate.ToString("s");
            changedSkill.Rules = rules;
            changedSkill.UsageType = usageType;
        }

        public static CombinedStatus GetCombinedStatus(MasteryStatus status, ExemplarMasteryStatus skillsBookStatus)
        {
            var combinedStatus = CombinedStatus.None;
            // InProgress splits on whether the skills-book status is ReadyToMaster, and Mastered
            // splits on PotentiallyLost. Any other combination stays None.
            if (status == MasteryStatus.New || status == MasteryStatus.Created) combinedStatus = CombinedStatus.New;
            else if (status == MasteryStatus.InProgress && skillsBookStatus != ExemplarMasteryStatus.ReadyToMaster) combinedStatus = CombinedStatus.InProgress;
            else if (status == MasteryStatus.InProgress && skillsBookStatus == ExemplarMasteryStatus.ReadyToMaster) combinedStatus = CombinedStatus.ReadyToMaster;
            else if (status == MasteryStatus.Mastered && skillsBookStatus != ExemplarMasteryStatus.PotentiallyLost) combinedStatus = CombinedStatus.Mastered;
            else if (status == MasteryStatus.Mastered && skillsBookStatus == ExemplarMasteryStatus.PotentiallyLost) combinedStatus = CombinedStatus.PotentiallyLost;
            return combinedStatus;
        }

        /// <summary>
        /// Splits seq into maximal runs in which condition holds for each adjacent pair, yielding
        /// only runs of at least minGroupSize items. Example with condition b == a + 1 and the
        /// default size: 1, 2, 3, 5, 6, 8 gives [1,2,3] and [5,6]. Results are produced lazily and
        /// recomputed on each enumeration.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> GroupWhile<T>(IEnumerable<T> seq, Func<T, T, bool> condition, int minGroupSize = 2)
        {
            // An empty seq makes First throw, but only once the result is enumerated.
            var prev = seq.First();
            var list = new List<T> { prev };
            foreach (var item in seq.Skip(1))
            {
                // A failing pair closes the current run, keeping it only if it is large enough.
                // The item then starts the next run.
                if (!condition(prev, item))
                {
                    if (list.Count() >= minGroupSize) yield return list;
                    list = new List<T>();
                }
                list.Add(item);
                prev = item;
            }
            // The final run is checked after the loop, since no failing pair closes it.
            if (list.Count() >= minGroupSize) yield return list;
        }
    }
}
