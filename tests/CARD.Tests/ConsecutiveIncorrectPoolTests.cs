/*
 * Checks how ConsecutiveIncorrectPool collects exemplars from a time-ordered list of distracter
 * trials. A run of three or more incorrect responses to one exemplar is expected to enter the
 * pool, and a shorter run is not. Target trials do not count, and the entry with the longest run
 * comes first. Trials builds the input, and the tests read the pool back through Count,
 * GetMostIncorrect, Remove and AsReadOnly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Core.Worksheets;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    public class ConsecutiveIncorrectPoolTests
    {
        static readonly DateTime start = new DateTime(2026, 5, 4, 9, 0, 0);

        /// <summary>
        /// Builds one distracter trial per tuple, each a minute after the previous one from start,
        /// so list order and DateCreated agree. The exemplar ID is set both on the trial and on its
        /// Exemplar.
        /// </summary>
        static List<CARDPatientTrial> Trials(params (int exemplarID, bool correct)[] trials)
        {
            return trials.Select((t, i) => new CARDPatientTrial
            {
                ExemplarID = t.exemplarID,
                Exemplar = new CARDExemplarInfo { ExemplarID = t.exemplarID },
                UsageType = ExemplarUsageType.DistracterTrial,
                Response = t.correct ? DiscreteTrialResponseType.Correct : DiscreteTrialResponseType.Incorrect,
                DateCreated = start.AddMinutes(i),
            }).ToList();
        }

        [Fact]
        public void Runs_of_three_incorrect_distracter_trials_enter_the_pool_and_the_longest_comes_first()
        {
            var pool = new ConsecutiveIncorrectPool();
            // Exemplar 1 misses three times, 3 misses four times and 5 only twice before a correct
            // trial, so the pool is expected to hold 3 and 1.
            pool.AddConsecutiveIncorrect(Trials((1, false), (1, false), (1, false), (2, true),
                                                (3, false), (3, false), (3, false), (3, false), (4, true),
                                                (5, false), (5, false), (6, true)));

            Assert.Equal(2, pool.Count);
            var most = pool.GetMostIncorrect();
            Assert.Equal(3, most.Exemplar.ExemplarID);
            Assert.Equal(4, most.ConsecutiveIncorrectCount);

            // Remove gets a new CARDExemplarInfo with only the ID set, so entries are expected to
            // be matched by ExemplarID rather than by reference.
            pool.Remove(new CARDExemplarInfo { ExemplarID = 3 });
            Assert.Equal(1, pool.GetMostIncorrect().Exemplar.ExemplarID);
            // TimeAdded is expected to be the DateCreated of the run's third miss (index 2, start
            // plus two minutes), the trial that made the run long enough.
            Assert.Equal(start.AddMinutes(2), pool.GetMostIncorrect().TimeAdded);
        }

        [Fact]
        public void Targets_do_not_count_and_a_run_still_open_at_the_end_does()
        {
            var pool = new ConsecutiveIncorrectPool();
            var trials = Trials((1, false), (1, false), (1, false), (2, true), (7, false), (7, false), (7, false));
            // The first run is turned into target trials, so only exemplar 7 remains. Its run ends
            // the list with no correct trial after it.
            trials.Take(3).ToList().ForEach(t => t.UsageType = ExemplarUsageType.Target);
            pool.AddConsecutiveIncorrect(trials);

            Assert.Equal(7, Assert.Single(pool.AsReadOnly()).Exemplar.ExemplarID);

            pool = new ConsecutiveIncorrectPool();
            // Two runs follow each other with no correct trial between them: the change of
            // exemplar closes the first run, and AsReadOnly is expected to list 1 then 8.
            pool.AddConsecutiveIncorrect(Trials((1, false), (1, false), (1, false), (8, false), (8, false), (8, false)));
            Assert.Equal(new[] { 1, 8 }, pool.AsReadOnly().Select(e => e.Exemplar.ExemplarID));
        }
    }
}
