/*
 * Records discrete trials one set at a time for a single appointment's worksheet, keeping only the
 * current set's trials in memory and handing each created or undone trial to subscribers.
 * BeginTrials must come first: it gets the set number from subscribers, clears the list and resets
 * the trial counter, and until then NewTrial refuses with a message. Each new trial carries the
 * worksheet's fixed appointment, patient, therapist and user type plus the next trial number.
 * EndTrials only stops recording, so UndoTrial and the counts still work on the ended set until
 * the next BeginTrials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Core.Model;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core.Worksheets
{
    /// <summary>
    /// Asks the screen for the number of the set about to start.
    /// </summary>
    public class NextSetEventArgs : EventArgs
    {
        public NextSetEventArgs(int appointmentID, int nextSetNumber)
        {
            AppointmentID = appointmentID;
            NextSetNumber = nextSetNumber;
        }

        public int AppointmentID { get; private set; }
        /// <summary>
        /// Settable so a handler can replace the proposed number; BeginTrials reads it back after
        /// raising the event.
        /// </summary>
        public int NextSetNumber { get; set; }
    }

    /// <summary>
    /// Runs the trial sets of one appointment's NET activity, NET exemplar or exemplar
    /// generalization sheet. It creates the trials; the screen saves them on TrialAdded, removes
    /// them on TrialUndo and numbers the sets on NextSetNumberNeeded. The counts cover the set
    /// running or last ended.
    /// </summary>
    public class NetTrialWorksheet
    {
        /// <summary>
        /// Fixed at construction and copied onto every trial NewTrial builds.
        /// </summary>
        readonly int therapistID, patientID, appointmentID;
        readonly DateTime date;
        readonly UserType userType;
        readonly WorksheetType worksheetType;
        /// <summary>
        /// Holds only the current set's trials, so UndoTrial and both Calculate methods never see
        /// earlier sets.
        /// </summary>
        readonly List<CARDPatientTrial> trials = new List<CARDPatientTrial>();

        public event Action<CARDPatientTrial> TrialAdded;
        public event Action<CARDPatientTrial> TrialUndo;
        public event Action<string> MessageSent;
        /// <summary>
        /// With no handler, BeginTrials keeps the proposed SetNumber + 1, so sets run 1, 2, 3 from
        /// zero.
        /// </summary>
        public event EventHandler<NextSetEventArgs> NextSetNumberNeeded;

        public NetTrialWorksheet(int therapistID, int patientID, int appointmentID, DateTime date, UserType userType, WorksheetType worksheetType)
        {
            this.therapistID = therapistID;
            this.patientID = patientID;
            this.appointmentID = appointmentID;
            this.date = date;
            this.userType = userType;
            this.worksheetType = worksheetType;
        }

        /// <summary>
        /// 0 until the first BeginTrials.
        /// </summary>
        public int SetNumber { get; private set; }
        /// <summary>
        /// The number of the set's last trial, 0 before the first.
        /// </summary>
        public int TrialNumber { get; private set; }
        public bool TrialSetInProgress { get; private set; }

        public void BeginTrials()
        {
            // Example: after set 2 the proposal is 3; if a handler sets 5, this set is 5 and the
            // next proposal is 6.
            var args = new NextSetEventArgs(appointmentID, SetNumber + 1);
            NextSetNumberNeeded?.Invoke(this, args);
            SetNumber = args.NextSetNumber;
            trials.Clear();
            TrialNumber = 0;
            TrialSetInProgress = true;
        }

        public void EndTrials()
        {
            // Leaves the trials and counters alone; only new recording is blocked.
            TrialSetInProgress = false;
        }

        public void CreateAndSaveNetSdTrial(CARDPatientSD sd, CARDPromptDetail prompt, DiscreteTrialResponseType response)
        {
            var trial = NewTrial(sd, prompt, response, DiscreteTrialType.NetSD);
            if (trial != null) Add(trial);
        }

        public void CreateAndSaveExemplarGeneralizationOrNetExemplarTrial(CARDPatientSD sd, CARDExemplarInfo exemplar, CARDPromptDetail prompt, DiscreteTrialResponseType response)
        {
            // An ExemplarGeneralization sheet gives ExemplarGeneralization trials; any other sheet
            // gives NetExemplar trials.
            var trialType = worksheetType == WorksheetType.ExemplarGeneralization ? DiscreteTrialType.ExemplarGeneralization : DiscreteTrialType.NetExemplar;
            var trial = NewTrial(sd, prompt, response, trialType);
            if (trial == null) return;
            trial.ExemplarID = exemplar.ExemplarID;
            trial.Exemplar = exemplar;
            trial.UsageType = exemplar.UsageType;
            // 0 when the exemplar info carries no Exemplar.
            trial.ExemplarNumber = exemplar.Exemplar != null ? exemplar.Exemplar.ExemplarNumber : 0;
            Add(trial);
        }

        /// <summary>
        /// Takes back the set's last trial; nothing happens when the set has none.
        /// </summary>
        public void UndoTrial()
        {
            var trial = trials.LastOrDefault();
            if (trial == null) return;
            trials.Remove(trial);
            // Example: after trials 1, 2, 3, undo removes 3 and TrialNumber becomes 2, so the next
            // trial is numbered 3 again.
            TrialNumber = trial.TrialNumber - 1;
            TrialUndo?.Invoke(trial);
        }

        /// <summary>
        /// Trials of the exemplar (of the SD on the NET activity sheet) with that response.
        /// </summary>
        public int CalculateNumberResponses(int exemplarID, DiscreteTrialResponseType response)
        {
            // On a NetSD sheet the exemplarID argument is compared with SDID, so callers pass an
            // SD ID there.
            return trials.Count(t => (worksheetType == WorksheetType.NetSD ? t.SDID : t.ExemplarID) == exemplarID && t.Response == response);
        }

        public int CalculateNumberPrompts(PromptType prompt)
        {
            // Trials recorded without a prompt store 0 and match only a PromptType whose value is
            // 0.
            return trials.Count(t => t.CARDPromptID == (int)prompt);
        }

        CARDPatientTrial NewTrial(CARDPatientSD sd, CARDPromptDetail prompt, DiscreteTrialResponseType response, DiscreteTrialType trialType)
        {
            if (!TrialSetInProgress)
            {
                MessageSent?.Invoke("Start a set before recording trials.");
                return null;
            }
            // TrialNumber is not advanced here; Add does that from the trial, so the counter and
            // list stay in step.
            return new CARDPatientTrial
            {
                AppointmentID = appointmentID,
                UserType = userType,
                PatientID = patientID,
                TherapistID = therapistID,
                LessonID = sd.LessonID,
                SDID = sd.SDID,
                SD = sd,
                WorksheetType = worksheetType,
                SetNumber = SetNumber,
                TrialNumber = TrialNumber + 1,
                TrialType = trialType,
                Response = response,
                CARDPromptID = prompt != null ? prompt.PromptID : 0,
                ClientPromptID = prompt != null ? prompt.ClientPromptID : 0,
                DateCreated = DateTimeUtil.GetNowConstrained(date)
            };
        }

        void Add(CARDPatientTrial trial)
        {
            trials.Add(trial);
            TrialNumber = trial.TrialNumber;
            TrialAdded?.Invoke(trial);
        }
    }
}
