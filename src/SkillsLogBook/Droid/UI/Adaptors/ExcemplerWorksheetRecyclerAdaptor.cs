/*
 * Binds the NET exemplar sheet's rows and ties them to the trial handling inherited from
 * TrialSheetAdaptor. The constructor builds a NetTrialWorksheet for the appointment and passes it,
 * with the shared buttons, to the base. Each row shows its exemplar's activity text, name and
 * counts from trialManager, and the up and down arrows reorder through the base's Move under this
 * screen's selection type. A response tap goes through Respond to Record, while the overrides add
 * the trial location when saving, relay start or stop to btnStartStopTapped and route header taps
 * to relChangeActivityClick.
 */
using Android.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Core.Worksheets;
using CARD.Skillsbook.Model;
using System;
using System.Collections.Generic;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    /// <summary>
    /// The NET exemplar sheet's rows (trial_worksheet_list_row): per exemplar its activity, name
    /// and the set's counts; the response panels record trials, stamped with the trial location,
    /// the arrows reorder the appointment's exemplars. It runs its own trial manager. On the
    /// template sheet the header offers "Add New Exemplars" instead of changing activity; either
    /// tap goes to relChangeActivityClick; there the back arrow leaves the sheet as Change Activity
    /// does on the other.
    /// </summary>
    public class ExcemplerWorksheetRecyclerAdaptor : TrialSheetAdaptor
    {
        /// <summary>
        /// The rows in display order; Move reorders this list, and the positions passed to Respond
        /// index into it.
        /// </summary>
        public List<CARDPatientExemplar> Exemplars;
        ImageView ivBackArrow;
        TextView tvChangeActivity;
        /// <summary>
        /// May be null, in which case saved trials get a null Location.
        /// </summary>
        TrialLocationType? trialLocation;
        Action<int> relChangeActivityClick;
        /// <summary>
        /// Chooses both the header text and the selection type under which the order is saved.
        /// </summary>
        bool isTemplateScreen;
        Action btnStartStopTapped;
        Action createTrial;

        public ExcemplerWorksheetRecyclerAdaptor(Activity context, List<CARDPatientExemplar> exemplars, CARDAppointment appointment, RelativeLayout rootView, Button btnUndo, Button btnStartStop, RelativeLayout relChangeActivity, TrialLocationType? trialLocation, TextView lblTrialNumber, RecyclerView recyclerPromptsView, LinearLayout exwpanelPrompts, ImageView ivBackArrow, TextView tvChangeActivity, Action<int> relChangeActivityClick, bool isTemplateScreen, Action btnStartStopTapped, Action createTrial)
            : base(context, new NetTrialWorksheet(appointment.TherapistID, appointment.PatientID, appointment.AppointmentID, appointment.Date, appointment.UserType, WorksheetType.NetExemplar),
                   appointment, WorksheetType.NetExemplar, btnUndo, btnStartStop, relChangeActivity, lblTrialNumber, recyclerPromptsView, exwpanelPrompts)
        {
            Exemplars = exemplars;
            this.ivBackArrow = ivBackArrow;
            this.tvChangeActivity = tvChangeActivity;
            this.trialLocation = trialLocation;
            this.relChangeActivityClick = relChangeActivityClick;
            this.isTemplateScreen = isTemplateScreen;
            this.btnStartStopTapped = btnStartStopTapped;
            this.createTrial = createTrial;
            // Only the template screen relabels the header and makes the back arrow clickable; the
            // change activity panel listens on both screens.
            if (isTemplateScreen)
            {
                tvChangeActivity.Text = "Add New Exemplars";
                ivBackArrow.SetOnClickListener(this);
            }
            relChangeActivity.SetOnClickListener(this);
        }

        public override int ItemCount => Exemplars.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.trial_worksheet_list_row, parent, false);
            var holder = new ExemplarRowHolder(itemView, Respond);
            // Fixed when each holder is created, from the screen type.
            var selectionType = isTemplateScreen ? SelectionType.NetExemplarTemplate : SelectionType.NetExemplar;
            // AdapterPosition is read at tap time, so after reordering the move uses the row's
            // current position; -1 moves up and 1 moves down.
            holder.Up.Click += (sender, e) => Move(Exemplars, holder.AdapterPosition, -1, x => x.ExemplarID, selectionType);
            holder.Down.Click += (sender, e) => Move(Exemplars, holder.AdapterPosition, 1, x => x.ExemplarID, selectionType);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var row = (ExemplarRowHolder)holder;
            var exemplar = Exemplars[position];
            // Finds the exemplar's activity by QuestionID; when no local SD is found, the heading
            // is left empty.
            var sd = LessonClientManager.GetSDLocally(exemplar.PatientID, exemplar.QuestionID, WorksheetType.NetExemplar);
            row.Head.SetText(Html.FromHtml(sd == null ? "" : sd.DisplayText), TextView.BufferType.Normal);
            // A null NameHTML shows as empty text.
            row.Name.SetText(Html.FromHtml(exemplar.NameHTML ?? ""), TextView.BufferType.Normal);
            // The counts come from trialManager, keyed by ExemplarID.
            row.ShowCounts(trialManager, exemplar.ExemplarID);
        }

        protected override void OnOtherClick(View v)
        {
            // A tap on the back arrow first restores the header text; every click that reaches
            // here then calls relChangeActivityClick with 0.
            if (v == ivBackArrow)
                tvChangeActivity.Text = "Change Activity";
            relChangeActivityClick(0);
        }

        protected override void OnSetStartedOrStopped()
        {
            btnStartStopTapped();
        }

        protected override void OnSaving(CARDPatientTrial trial)
        {
            trial.Location = trialLocation;
        }

        void Respond(int position, DiscreteTrialResponseType response)
        {
            var exemplar = Exemplars[position];
            var sd = LessonClientManager.GetSDLocally(exemplar.PatientID, exemplar.QuestionID, WorksheetType.NetExemplar);
            // Captured before Record, so createTrial runs only if a set was already in progress at
            // the time of the tap.
            bool running = trialManager.TrialSetInProgress;
            // The exemplar is recorded as a Target, with its row position as the index.
            Record(sd, ClientModelConverters.ToCARDExemplarInfo(exemplar, ExemplarUsageType.Target, position), response);
            if (running)
                createTrial();
        }
    }
}
