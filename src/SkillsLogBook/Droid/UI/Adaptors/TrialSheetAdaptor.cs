using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Core.Worksheets;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    /// <summary>
    /// What the DTT, NET activity and NET exemplar sheets share: Start/Stop of a set (only while the
    /// appointment is in progress), Undo, the trial number, the prompts panel (the prompt chosen
    /// applies to the next trial), and the trials kept on the device as the trial manager makes
    /// them and takes them back. The header buttons get this adaptor as their one click listener,
    /// so a sheet rebuilt over the same views does not act twice.
    /// </summary>
    public abstract class TrialSheetAdaptor : RecyclerView.Adapter, View.IOnClickListener
    {
        protected Activity context;
        protected NetTrialWorksheet trialManager;
        protected CARDAppointment appointment;
        WorksheetType worksheetType;
        Button btnUndo;
        Button btnStartStop;
        View relChangeActivity;
        TextView lblTrialNumber;
        View panelPrompts;
        CheckListAdaptor prompts;
        List<PromptType> promptTypes;
        PromptType? currentPrompt;

        protected TrialSheetAdaptor(Activity context, NetTrialWorksheet trialManager, CARDAppointment appointment, WorksheetType worksheetType, Button btnUndo, Button btnStartStop, View relChangeActivity, TextView lblTrialNumber, RecyclerView recyclerPromptsView, View panelPrompts)
        {
            this.context = context;
            this.trialManager = trialManager;
            this.appointment = appointment;
            this.worksheetType = worksheetType;
            this.btnUndo = btnUndo;
            this.btnStartStop = btnStartStop;
            this.relChangeActivity = relChangeActivity;
            this.lblTrialNumber = lblTrialNumber;
            this.panelPrompts = panelPrompts;

            trialManager.TrialAdded += SaveTrial;
            trialManager.TrialUndo += LessonClientManager.RemoveNetSDTrialLocally;
            trialManager.NextSetNumberNeeded += (sender, e) => e.NextSetNumber = LessonClientManager.GetNextTrialSetNumber(e.AppointmentID, worksheetType);
            trialManager.MessageSent += message => DialogManager.getInstance().positiveButtonDialog(context, "Message", message, true);
            btnUndo.SetOnClickListener(this);
            btnStartStop.SetOnClickListener(this);

            promptTypes = LessonClientManager.GetPrompts(worksheetType);
            prompts = new CheckListAdaptor(new List<string>(), position => promptTypes[position] == currentPrompt, PromptClick);
            recyclerPromptsView.SetLayoutManager(new LinearLayoutManager(context, LinearLayoutManager.Horizontal, false));
            recyclerPromptsView.SetAdapter(prompts);
            UpdateUI();
        }

        public void OnClick(View v)
        {
            if (v == btnStartStop)
                StartStop();
            else if (v == btnUndo)
            {
                trialManager.UndoTrial();
                UpdateUI();
            }
            else
                OnOtherClick(v);
        }

        protected virtual void OnOtherClick(View v)
        {
        }

        /// <summary>
        /// After a set starts or stops.
        /// </summary>
        protected virtual void OnSetStartedOrStopped()
        {
        }

        /// <summary>
        /// Before a new trial is stored.
        /// </summary>
        protected virtual void OnSaving(CARDPatientTrial trial)
        {
        }

        void StartStop()
        {
            if (appointment.State != CARDAppointmentState.InProgress)
            {
                DialogManager.getInstance().positiveButtonDialog(context, context.Resources.GetString(Resource.String.info_worksheet_not_started_title), context.Resources.GetString(Resource.String.info_worksheet_not_started_msg), true);
                return;
            }
            if (trialManager.TrialSetInProgress)
                trialManager.EndTrials();
            else
                trialManager.BeginTrials();
            currentPrompt = null;
            UpdateUI();
            OnSetStartedOrStopped();
        }

        /// <summary>
        /// Records a trial of the activity (of the exemplar, when one is given) with the chosen
        /// prompt, in the patient's wording when the plan has one.
        /// </summary>
        protected void Record(CARDPatientSD sd, CARDExemplarInfo exemplar, DiscreteTrialResponseType response)
        {
            CARDPromptDetail prompt = null;
            if (currentPrompt != null)
                prompt = SkillsbookRepository.GetPromptByPromptID((int)currentPrompt, sd.SDID, appointment.PatientID, worksheetType, 0) ?? new CARDPromptDetail { PromptID = (int)currentPrompt, PatientID = appointment.PatientID, WorksheetType = worksheetType };
            if (exemplar == null)
                trialManager.CreateAndSaveNetSdTrial(sd, prompt, response);
            else
                trialManager.CreateAndSaveExemplarGeneralizationOrNetExemplarTrial(sd, exemplar, prompt, response);
            currentPrompt = null;
            UpdateUI();
        }

        /// <summary>
        /// Moves the row a place up (-1) or down (1) and keeps that order of the items' IDs for the
        /// appointment.
        /// </summary>
        protected void Move<T>(List<T> items, int position, int step, Func<T, int> id, SelectionType selectionType)
        {
            int other = position + step;
            if (other < 0 || other >= items.Count)
                return;
            var item = items[position];
            items[position] = items[other];
            items[other] = item;
            LessonClientManager.UpdateSelectedItemsForAppointmentLocally(items.Select(id).ToList(), appointment.AppointmentID, selectionType);
            NotifyDataSetChanged();
        }

        void SaveTrial(CARDPatientTrial trial)
        {
            OnSaving(trial);
            LessonClientManager.SaveSdTrialLocally(trial);
        }

        void PromptClick(int position)
        {
            currentPrompt = currentPrompt == promptTypes[position] ? (PromptType?)null : promptTypes[position];
            prompts.NotifyDataSetChanged();
        }

        /// <summary>
        /// Start/Stop, Undo (while the set has trials), Change activity (between sets), the prompts
        /// with their counts (during a set), the trial number and the rows.
        /// </summary>
        protected void UpdateUI()
        {
            bool running = trialManager.TrialSetInProgress;
            btnStartStop.Text = running ? "Stop Set" : "Start Set";
            btnUndo.Enabled = running && trialManager.TrialNumber > 0;
            if (relChangeActivity != null)
                relChangeActivity.Enabled = !running;
            panelPrompts.Visibility = running ? ViewStates.Visible : ViewStates.Gone;
            lblTrialNumber.Text = string.Format("Trial {0}", trialManager.TrialNumber);
            prompts.Items = promptTypes.Select(p => Regex.Replace(p.ToString(), "\\B([A-Z])", " $1") + " " + trialManager.CalculateNumberPrompts(p)).ToList();
            prompts.NotifyDataSetChanged();
            NotifyDataSetChanged();
        }
    }

    /// <summary>
    /// The views of a trial_worksheet_list_row row as the DTT and NET exemplar sheets use them;
    /// a tap on a response panel is passed on with the row's position.
    /// </summary>
    public class ExemplarRowHolder : RecyclerView.ViewHolder
    {
        public ImageView Up { get; private set; }
        public ImageView Down { get; private set; }
        public TextView Head { get; private set; }
        public TextView Name { get; private set; }
        public TextView Correct { get; private set; }
        public TextView NoResponse { get; private set; }
        public TextView Incorrect { get; private set; }

        public ExemplarRowHolder(View itemView, Action<int, DiscreteTrialResponseType> respond) : base(itemView)
        {
            Up = itemView.FindViewById<ImageView>(Resource.Id.exemplarup);
            Down = itemView.FindViewById<ImageView>(Resource.Id.exemplardown);
            Head = itemView.FindViewById<TextView>(Resource.Id.exemplarhead);
            Name = itemView.FindViewById<TextView>(Resource.Id.exemplardefn);
            Correct = itemView.FindViewById<TextView>(Resource.Id.correctcount);
            NoResponse = itemView.FindViewById<TextView>(Resource.Id.noresponsecount);
            Incorrect = itemView.FindViewById<TextView>(Resource.Id.incorrectcount);
            itemView.FindViewById(Resource.Id.exemplardel).Visibility = ViewStates.Gone;
            itemView.FindViewById(Resource.Id.exemplargeneral).Visibility = ViewStates.Gone;
            itemView.FindViewById(Resource.Id.txtexemplargen).Visibility = ViewStates.Gone;
            itemView.FindViewById(Resource.Id.teachCorrect).Click += (sender, e) => respond(AdapterPosition, DiscreteTrialResponseType.Correct);
            itemView.FindViewById(Resource.Id.panelIndependentPrpmt).Click += (sender, e) => respond(AdapterPosition, DiscreteTrialResponseType.NoResponse);
            itemView.FindViewById(Resource.Id.teachIncorrect).Click += (sender, e) => respond(AdapterPosition, DiscreteTrialResponseType.Incorrect);
        }

        /// <summary>
        /// The counts of the exemplar's trials in the set.
        /// </summary>
        public void ShowCounts(NetTrialWorksheet trialManager, int exemplarID)
        {
            Correct.Text = trialManager.CalculateNumberResponses(exemplarID, DiscreteTrialResponseType.Correct).ToString();
            NoResponse.Text = trialManager.CalculateNumberResponses(exemplarID, DiscreteTrialResponseType.NoResponse).ToString();
            Incorrect.Text = trialManager.CalculateNumberResponses(exemplarID, DiscreteTrialResponseType.Incorrect).ToString();
        }
    }
}
