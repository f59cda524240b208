/*
 * Collects exemplars whose distracter trials were answered incorrectly at least three times in a
 * row, and hands out the one with the longest run. AddConsecutiveIncorrect scans a set of trials
 * and appends one entry per qualifying run. GetMostIncorrect, the Remove overloads and Count then
 * read or shrink that list, and Clone copies it into a new pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core.Worksheets
{
    public class ConsecutiveIncorrectPool
    {
        /// <summary>
        /// Entries are never merged, so the same exemplar can appear more than once if it had
        /// several runs.
        /// </summary>
        List<ConsecutiveIncorrectExemplar> consecutiveIncorrect;
        public bool IsErrorCorrectionRunning { get; set; }

        public ConsecutiveIncorrectPool()
        {
            consecutiveIncorrect = new List<ConsecutiveIncorrectExemplar>();
        }

        /// <summary>
        /// The longest run wins, and ties go to the entry whose run ended earliest; returns null
        /// when the pool is empty.
        /// </summary>
        public ConsecutiveIncorrectExemplar GetMostIncorrect()
        {
            return consecutiveIncorrect
                .OrderByDescending(t => t.ConsecutiveIncorrectCount)
                .ThenBy(t => t.TimeAdded)
                .FirstOrDefault();
        }

        public int Count => consecutiveIncorrect.Count;

        public ReadOnlyCollection<ConsecutiveIncorrectExemplar> AsReadOnly()
        {
            return consecutiveIncorrect.AsReadOnly();
        }

        public void Remove(ConsecutiveIncorrectExemplar exemplarToRemove)
        {
            consecutiveIncorrect.Remove(exemplarToRemove);
        }

        /// <summary>
        /// Matches by ExemplarID and removes only the first matching entry; an unmatched ID changes
        /// nothing.
        /// </summary>
        public void Remove(CARDExemplarInfo exemplar)
        {
            var exToRemove = consecutiveIncorrect.Where(d => d.Exemplar.ExemplarID == exemplar.ExemplarID).FirstOrDefault();
            if (exToRemove != null)
            {
                Remove(exToRemove);
            }
        }

        public void AddConsecutiveIncorrect(List<CARDPatientTrial> lastSetTrials)
        {
            var newIncorrect = findConsecutiveIncorrect(lastSetTrials);

            consecutiveIncorrect.AddRange(newIncorrect);
        }

        /// <summary>
        /// Copies the entry references into a new list, so later adds or removals in one pool don't
        /// touch the other; IsErrorCorrectionRunning is not copied and starts false.
        /// </summary>
        public ConsecutiveIncorrectPool Clone()
        {
            var newPool = new ConsecutiveIncorrectPool();
            newPool.consecutiveIncorrect.AddRange(this.consecutiveIncorrect);

            return newPool;
        }

        /// <summary>
        /// Example: incorrect distracters for A, A, A, then a correct B, yield one entry for A with
        /// count 3, stamped with the third trial's DateCreated; only two incorrect in a row yield
        /// nothing.
        /// </summary>
        List<ConsecutiveIncorrectExemplar> findConsecutiveIncorrect(List<CARDPatientTrial> lastSetTrials)
        {
            var incorrectTrials = new List<ConsecutiveIncorrectExemplar>();
            var consecutiveIncorrectTrials = new List<CARDPatientTrial>();

            // A target trial appended to the set closes the run still open at its end.
            foreach (var trial in lastSetTrials.Append(new CARDPatientTrial { UsageType = ExemplarUsageType.Target }))
            {
                // With an empty run, a blank trial sharing the current trial's ExemplarID lets the
                // first incorrect distracter pass the same-exemplar check and open a run.
                var previousTrial = consecutiveIncorrectTrials.LastOrDefault() ?? new CARDPatientTrial { ExemplarID = trial.ExemplarID, }; // cannot be null

                var startNew = true;
                // A run grows only with incorrect distracter trials of the same exemplar as the
                // run's last trial. Any other trial ends the run; if it is an incorrect distracter
                // trial itself, it starts the next run.
                if (!trial.IsCorrect && previousTrial.ExemplarID == trial.ExemplarID && trial.UsageType == ExemplarUsageType.DistracterTrial)
                {
                    consecutiveIncorrectTrials.Add(trial);
                    startNew = false; 
                }

                if (startNew)
                {
                    // Runs shorter than three are dropped; the entry takes its exemplar and time
                    // from the run's last trial.
                    if (consecutiveIncorrectTrials.Count >= 3)
                    {
                        incorrectTrials.Add(new ConsecutiveIncorrectExemplar
                        {
                            Exemplar = previousTrial.Exemplar,
                            ConsecutiveIncorrectCount = consecutiveIncorrectTrials.Count,
                            TimeAdded = previousTrial.DateCreated,
                        });
                    }

                    consecutiveIncorrectTrials.Clear();
                    if (!trial.IsCorrect && trial.UsageType == ExemplarUsageType.DistracterTrial)
                    {
                        consecutiveIncorrectTrials.Add(trial);
                    }
                }
            }

            return incorrectTrials;
        }
    }

    public class ConsecutiveIncorrectExemplar
    {
        public CARDExemplarInfo Exemplar { get; set; }
        public int ConsecutiveIncorrectCount { get; set; }
        public DateTime TimeAdded { get; set; }

    }
}
