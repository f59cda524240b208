/*
 * Shows one row per NET activity and turns row taps into calls on the shared TrialSheetAdaptor
 * base. The base is built with WorksheetType.NetSD, so its prompts, set numbers and saved trials
 * are those of this sheet. Response taps go to Record with no exemplar, and the arrows go to Move
 * over the sds list. Each bind asks the trial manager for counts by SDID, so the rows pick up new
 * counts whenever the base redraws after a trial, an undo or a set change.
 */
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Core.Worksheets;
using CARD.Skillsbook.Model;
using System.Collections.Generic;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    /// <summary>
    /// The NET activity sheet's rows (NetActivityWorksheetViewHolder): per activity its lesson,
    /// text, response, the set's counts and share correct; the response panels record trials, the
    /// arrows reorder the appointment's activities and the popup button opens the activity's
    /// history (Net_ActivityHistoryAct).
    /// </summary>
    public class NetActivityWorksheetAdaptor : TrialSheetAdaptor
    {
        /// <summary>
        /// These are the rows in display order. Move swaps entries here in place, so this list is
        /// also the order saved for the appointment.
        /// </summary>
        List<CARDPatientSD> sds;
        /// <summary>
        /// Passed to the maintenance popup when a row's icon is tapped.
        /// </summary>
        RelativeLayout rootView;

        public NetActivityWorksheetAdaptor(Activity context, List<CARDPatientSD> sds, NetTrialWorksheet trialManager, CARDAppointment appointment, RelativeLayout rootView, Button btnUndo, Button btnStartStop, RelativeLayout relChangeActivity, TextView lblTrialNumber, RecyclerView recyclerPromptsView, LinearLayout exwpanelPrompts, Android.Support.V4.App.Fragment parentFragment)
            : base(context, trialManager, appointment, WorksheetType.NetSD, btnUndo, btnStartStop, relChangeActivity, lblTrialNumber, recyclerPromptsView, exwpanelPrompts)
        {
            this.sds = sds;
            this.rootView = rootView;
        }

        public override int ItemCount => sds.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_net_activity, parent, false);
            var holder = new NetActivityWorksheetViewHolder(itemView);
            // A null exemplar makes Record save a plain NET activity trial for this row's
            // activity.
            holder.btnCorrect.Click += (sender, e) => Record(sds[holder.AdapterPosition], null, DiscreteTrialResponseType.Correct);
            holder.btnNoResponse.Click += (sender, e) => Record(sds[holder.AdapterPosition], null, DiscreteTrialResponseType.NoResponse);
            holder.btnIncorrect.Click += (sender, e) => Record(sds[holder.AdapterPosition], null, DiscreteTrialResponseType.Incorrect);
            // A step of -1 moves the row up. Move ignores a step past either end, so Up on the
            // first row does nothing.
            holder.btnUp.Click += (sender, e) => Move(sds, holder.AdapterPosition, -1, s => s.SDID, SelectionType.NetSD);
            holder.btnDown.Click += (sender, e) => Move(sds, holder.AdapterPosition, 1, s => s.SDID, SelectionType.NetSD);
            holder.btnpopup.Click += (sender, e) => ShowHistory(sds[holder.AdapterPosition]);
            holder.iv_netActivitymaintainence.Click += (sender, e) => CommonFunction.ShowMaintenanceIcon(context, rootView, (View)sender);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var row = (NetActivityWorksheetViewHolder)holder;
            var sd = sds[position];
            var lesson = LessonClientManager.GetLessonLocally(sd.LessonID, sd.PatientID);
            // Counts come from the trial manager, keyed by the activity's SDID rather than by the
            // row position.
            int correct = trialManager.CalculateNumberResponses(sd.SDID, DiscreteTrialResponseType.Correct);
            int noResponse = trialManager.CalculateNumberResponses(sd.SDID, DiscreteTrialResponseType.NoResponse);
            int incorrect = trialManager.CalculateNumberResponses(sd.SDID, DiscreteTrialResponseType.Incorrect);
            int total = correct + noResponse + incorrect;

            // Rows are numbered from 1: position 0 shows "Activity 1".
            row.sdhead.Text = "Activity " + (position + 1);
            row.lessonName.Text = lesson != null ? lesson.Name : "";
            row.txtSD.SetText(Html.FromHtml(sd.DisplayText), TextView.BufferType.Normal);
            // A null response is shown as empty text.
            row.txtResponse.SetText(Html.FromHtml(sd.ResponseHTML ?? ""), TextView.BufferType.Normal);
            row.txtActcount.Text = "Trials: " + total;
            row.txtCorrect.Text = correct.ToString();
            row.txtNoResponse.Text = noResponse.ToString();
            row.txtIncorrect.Text = incorrect.ToString();
            // The share correct is a percentage, and it is 0 when there are no trials yet. For
            // example, 3 correct of 4 trials gives 75.
            row.rp_row_netactivity_progress.Value = total == 0 ? 0 : 100f * correct / total;
            row.iv_netActivitymaintainence.Visibility = sd.PotentiallyLost ? ViewStates.Visible : ViewStates.Gone;
        }

        void ShowHistory(CARDPatientSD sd)
        {
            var intent = new Intent(context, typeof(Net_ActivityHistoryAct));
            // Both extras are passed as strings: the sheet type as its enum number and the
            // activity's SDID.
            intent.PutExtra(context.Resources.GetString(Resource.String.worksheetId), ((int)WorksheetType.NetSD).ToString());
            intent.PutExtra(context.Resources.GetString(Resource.String.TrackOutcomeId), sd.SDID.ToString());
            context.StartActivity(intent);
        }
    }
}
