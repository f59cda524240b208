/*
 * Groups a flat list of trials into appointments, sets and per-trial data, and answers what the
 * mastery calculation asks of them: which appointments and sets hold a skill, shares of correct
 * trials, first trial dates and the target's exemplar number. The constructor keeps the list by
 * reference. SummarizeByAppointmentAndSet reads that list on every call and builds new objects, so
 * changes to the list show up in the next summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Trials grouped by appointment and by set, as the mastery calculation reads them. Percentages
    /// are fractions from 0 to 1, the scale of MasteryCriteria's percentages.
    /// </summary>
    public class TrialCollection
    {
        /// <summary>
        /// Must not be null; GroupBy on a null list throws when a summary is built.
        /// </summary>
        List<Trial> trials;

        public TrialCollection(List<Trial> trials)
        {
            this.trials = trials;
        }

        /// <summary>
        /// One entry per appointment, newest first, each with its sets (one per data sheet and set
        /// number, as set numbers count per data sheet) in set number order and each set's trials
        /// in trial number order. A prompted response is not correct, as the trial summary shows it.
        /// </summary>
        public List<Appointment> SummarizeByAppointmentAndSet()
        {
            // Example: appointment 7 with trials in (Dtt, set 1) and (NetSD, set 1) gets two sets,
            // both numbered 1, and the stable OrderBy leaves them in the order first seen.
            // TherapistID and the start time come from the group's first trial. A Correct response
            // with CARDPromptID 3 counts as not correct.
            return trials.GroupBy(t => t.AppointmentID)
                         .Select(a => new Appointment
                         {
                             AppointmentID = a.Key,
                             TherapistID = a.First().TherapistID,
                             AppointmentStartTime = a.First().AppointmentStartTime,
                             Sets = a.GroupBy(t => new { t.WorksheetType, t.SetNumber })
                                     .OrderBy(s => s.Key.SetNumber)
                                     .Select(s => new Set
                                     {
                                         AppointmentID = a.Key,
                                         SetNumber = s.Key.SetNumber,
                                         TrialType = s.First().TrialType,
                                         Trials = s.OrderBy(t => t.TrialNumber)
                                                   .Select(t => new TrialData
                                                   {
                                                       ExemplarID = t.ExemplarID,
                                                       SDID = t.SDID,
                                                       ExemplarNumber = t.ExemplarNumber,
                                                       UsageType = t.UsageType,
                                                       IsCorrect = t.Response == DiscreteTrialResponseType.Correct && t.CARDPromptID == 0,
                                                       DateCreated = t.DateCreated
                                                   }).ToList()
                                     }).ToList()
                         })
                         .OrderByDescending(a => a.AppointmentStartTime)
                         .ToList();
        }

        public class Appointment
        {
            public int AppointmentID { get; set; }
            public int TherapistID { get; set; }
            public DateTime AppointmentStartTime { get; set; }
            public List<Set> Sets { get; set; }

            public DateTime AppointmentDate
            {
                get { return AppointmentStartTime.Date; }
            }

            public DateTime FirstTrialDate
            {
                // Min throws on an empty Sets list; a summarized appointment has at least one set,
                // because every group holds at least one trial.
                get { return Sets.Min(s => s.FirstTrialDate); }
            }

            public bool ContainsExemplarID(int exemplarID)
            {
                return Sets.Any(s => s.ContainsExemplarID(exemplarID));
            }

            public bool ContainsSDID(int sdID)
            {
                return Sets.Any(s => s.ContainsSDID(sdID));
            }

            /// <summary>
            /// Mass trials teach a target and do not count toward mastery; every other trial type
            /// does.
            /// </summary>
            public bool ContainsSetWithTrialTypeQualifyingForMastery()
            {
                return Sets.Any(s => s.TrialType != DiscreteTrialType.MassTrial);
            }
        }

        public class Set
        {
            public int AppointmentID { get; set; }
            public int SetNumber { get; set; }
            public DiscreteTrialType TrialType { get; set; }
            public List<TrialData> Trials { get; set; }

            public float PercentCorrect
            {
                get { return percentCorrect(Trials); }
            }

            public DateTime FirstTrialDate
            {
                get { return Trials.Min(t => t.DateCreated); }
            }

            /// <summary>
            /// The exemplar number of the set's target, or null when no target trial carries one.
            /// </summary>
            public int? TargetExemplarNumber
            {
                // FirstOrDefault over int? gives null both when no trial is a target and when the
                // first target trial has no number; later target trials are not read.
                get { return Trials.Where(t => t.UsageType == ExemplarUsageType.Target).Select(t => t.ExemplarNumber).FirstOrDefault(); }
            }

            public bool ContainsExemplarID(int exemplarID)
            {
                return Trials.Any(t => t.ExemplarID == exemplarID);
            }

            public float ExemplarPercentCorrect(int exemplarID)
            {
                // Only this exemplar's trials count toward the share: 2 correct of its 3 trials
                // gives about 0.667, even in a set of ten trials.
                return percentCorrect(Trials.Where(t => t.ExemplarID == exemplarID));
            }

            public TrialData GetFirstTrialForExemplar(int exemplarID)
            {
                // Trials are in trial number order, so this is the exemplar's lowest-numbered
                // trial, or null when it has none.
                return Trials.FirstOrDefault(t => t.ExemplarID == exemplarID);
            }

            public bool ContainsSDID(int sdID)
            {
                return Trials.Any(t => t.SDID == sdID);
            }

            public float SDPercentCorrect(int sdID)
            {
                return percentCorrect(Trials.Where(t => t.SDID == sdID));
            }

            public TrialData GetFirstTrialForSD(int sdID)
            {
                return Trials.FirstOrDefault(t => t.SDID == sdID);
            }

            static float percentCorrect(IEnumerable<TrialData> setTrials)
            {
                int count = setTrials.Count();
                // An empty sequence yields 0 instead of dividing by zero, so a skill missing from
                // a set reads as 0, the same as all wrong; ContainsExemplarID and ContainsSDID
                // tell the two cases apart.
                return count == 0 ? 0 : (float)setTrials.Count(t => t.IsCorrect) / count;
            }
        }

        public class TrialData
        {
            /// <summary>
            /// Either ID may be null, depending on the data sheet; comparing a null ID with an int
            /// is false, so such trials never match a lookup.
            /// </summary>
            public int? ExemplarID { get; set; }
            public int? SDID { get; set; }
            public int? ExemplarNumber { get; set; }
            public ExemplarUsageType UsageType { get; set; }
            public bool IsCorrect { get; set; }
            public DateTime DateCreated { get; set; }
        }
    }
}
