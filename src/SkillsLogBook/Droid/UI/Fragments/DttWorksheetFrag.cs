/*
 * Runs the DTT data sheet for one lesson activity inside a parent fragment. OnActivityCreated
 * reads the chosen lesson and activity back from the JSON kept in app preferences and rebinds it
 * to the current appointment and patient. It then lists that patient's DTT exemplars for the
 * activity through ExemplarAdaptor. The adaptor hands the sheet's undo, start/stop, trial-number
 * and prompt widgets to TrialSheetAdaptor and records each response as a target or distractor
 * trial according to the current selection. Tapping a row's label goes through ToggleTarget, which
 * saves the selection both locally and back to preferences.
 */
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Core.Worksheets;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Adaptors;
using SkillsLogBook.Droid.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SkillsLogBook.Droid.UI.Fragments
{
    /// <summary>
    /// The DTT data sheet, in ChooseDttActivityFrag's container, for the lesson and activity that
    /// fragment kept as JSON under dtselectedsessions: the activity's exemplars, each a target or a
    /// distractor (a tap on that label switches it; the targets are kept as the appointment's DTT
    /// selection, which reopens this sheet), and the mass trials recorded on them.
    /// </summary>
    public class DttWorksheetFrag : BaseFragment
    {
        View view;
        CARDDttSelection selection;
        /// <summary>
        /// Must be set before ExemplarAdaptor is built, since its base constructor is handed
        /// sheet.trialManager; OnActivityCreated creates it just before the list.
        /// </summary>
        NetTrialWorksheet trialManager;

        public DttWorksheetFrag() { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            view = inflater.Inflate(Resource.Layout.Frag_DttWorksheet, container, false);
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            try
            {
                base.OnActivityCreated(savedInstanceState);
                CARDAppointment appointment = ((FragmentMaster)Activity).getCARDAppointment();
                // With nothing stored the string is null and deserializing it throws; this and any
                // later failure drop into the catch, leaving the list without an adapter.
                selection = Newtonsoft.Json.JsonConvert.DeserializeObject<CARDDttSelection>(AppPreferences.getInstance(Activity).getStringValue(Resources.GetString(Resource.String.dtselectedsessions), null));
                // The stored selection is restamped with the open appointment and patient, so
                // ToggleTarget saves it against this appointment.
                selection.AppointmentID = appointment.AppointmentID;
                selection.PatientID = appointment.PatientID;

                view.FindViewById<TextView>(Resource.Id.lessonName).Text = selection.Lesson.Name;
                view.FindViewById<TextView>(Resource.Id.txtsdheader).SetText(Html.FromHtml(selection.SD.DisplayText), TextView.BufferType.Normal);
                view.FindViewById<RelativeLayout>(Resource.Id.RelChangeActivity).Click += ChangeActivity_Click;

                trialManager = new NetTrialWorksheet(appointment.TherapistID, appointment.PatientID, appointment.AppointmentID, appointment.Date, appointment.UserType, WorksheetType.Dtt);
                // Only DTT exemplars whose QuestionID matches the chosen activity's SDID are
                // shown.
                List<CARDPatientExemplar> exemplars = SkillsbookRepository.GetPatientExemplars(appointment.PatientID).Where(e => e.QuestionID == selection.SD.SDID && e.WorksheetType == WorksheetType.Dtt).ToList();
                var list = view.FindViewById<RecyclerView>(Resource.Id.lstWorksheet);
                list.SetLayoutManager(new LinearLayoutManager(Activity));
                list.SetAdapter(new ExemplarAdaptor(this, exemplars, appointment));
            }
            catch (Exception ex)
            {
                Log.WriteLine("DttWorksheetFrag OnActivityCreated", ex);
            }
        }

        /// <summary>
        /// Back to the lessons: the sheet is no longer reopened.
        /// </summary>
        void ChangeActivity_Click(object sender, EventArgs e)
        {
            AppPreferences.getInstance(Activity).setBoleanValue(Resources.GetString(Resource.String.isnewDTTcreated), false);
            ParentFragment.ChildFragmentManager.PopBackStack();
        }

        /// <summary>
        /// Remove returns false when the ID is absent, so one call flips membership: with targets
        /// {3, 7}, toggling 7 leaves {3} and toggling 5 gives {3, 5}. The result is saved for the
        /// appointment and also written back to preferences, so the JSON read in OnActivityCreated
        /// matches when the sheet is rebuilt.
        /// </summary>
        void ToggleTarget(int exemplarID)
        {
            if (!selection.TargetExemplarIDs.Remove(exemplarID))
                selection.TargetExemplarIDs.Add(exemplarID);
            LessonClientManager.SaveDttSelectionForAppointmentLocally(selection);
            AppPreferences.getInstance(Activity).setStringValue(Resources.GetString(Resource.String.dtselectedsessions), Newtonsoft.Json.JsonConvert.SerializeObject(selection));
        }

        /// <summary>
        /// The exemplar rows; a running set is the step in progress that ChooseDttActivityFrag
        /// refuses to replace.
        /// </summary>
        class ExemplarAdaptor : TrialSheetAdaptor
        {
            DttWorksheetFrag sheet;
            List<CARDPatientExemplar> exemplars;

            /// <summary>
            /// The base constructor arguments read sheet.view and sheet.trialManager, so both must
            /// be assigned before this adaptor is created.
            /// </summary>
            public ExemplarAdaptor(DttWorksheetFrag sheet, List<CARDPatientExemplar> exemplars, CARDAppointment appointment)
                : base(sheet.Activity, sheet.trialManager, appointment, WorksheetType.Dtt, sheet.view.FindViewById<Button>(Resource.Id.btn_undo), sheet.view.FindViewById<Button>(Resource.Id.btn_startstop),
                       sheet.view.FindViewById(Resource.Id.RelChangeActivity), sheet.view.FindViewById<TextView>(Resource.Id.lblTrialNumber), sheet.view.FindViewById<RecyclerView>(Resource.Id.recycler_prompts), sheet.view.FindViewById(Resource.Id.ExwpanelPrompts))
            {
                this.sheet = sheet;
                this.exemplars = exemplars;
            }

            public override int ItemCount => exemplars.Count;

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.trial_worksheet_list_row, parent, false);
                var holder = new ExemplarRowHolder(itemView, Respond);
                holder.Up.Visibility = ViewStates.Gone;
                holder.Down.Visibility = ViewStates.Gone;
                // The position is read from holder.AdapterPosition at tap time because the holder
                // is rebound to other rows; the full redraw relabels every row from the changed
                // selection.
                holder.Head.Click += (sender, e) =>
                {
                    sheet.ToggleTarget(exemplars[holder.AdapterPosition].ExemplarID);
                    NotifyDataSetChanged();
                };
                return holder;
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                var row = (ExemplarRowHolder)holder;
                var exemplar = exemplars[position];
                row.Head.Text = sheet.selection.TargetExemplarIDs.Contains(exemplar.ExemplarID) ? "Target" : "Distractor";
                // A missing NameHTML renders as an empty name.
                row.Name.SetText(Html.FromHtml(exemplar.NameHTML ?? ""), TextView.BufferType.Normal);
                row.ShowCounts(trialManager, exemplar.ExemplarID);
            }

            /// <summary>
            /// A response is recorded as a target trial when the exemplar is in the current target
            /// set at that moment, otherwise as a distractor trial; the row position is passed
            /// along with the exemplar info.
            /// </summary>
            void Respond(int position, DiscreteTrialResponseType response)
            {
                var exemplar = exemplars[position];
                var usage = sheet.selection.TargetExemplarIDs.Contains(exemplar.ExemplarID) ? ExemplarUsageType.Target : ExemplarUsageType.DistracterTrial;
                Record(sheet.selection.SD, ClientModelConverters.ToCARDExemplarInfo(exemplar, usage, position), response);
            }

            /// <summary>
            /// Copies whether a trial set is running into the parent's inprogress field; this
            /// requires the parent fragment to be a ChooseDttActivityFrag.
            /// </summary>
            protected override void OnSetStartedOrStopped()
            {
                ((ChooseDttActivityFrag)sheet.ParentFragment).inprogress = trialManager.TrialSetInProgress;
            }

            /// <summary>
            /// Every trial handed to this hook is typed as a mass trial.
            /// </summary>
            protected override void OnSaving(CARDPatientTrial trial)
            {
                trial.TrialType = DiscreteTrialType.MassTrial;
            }
        }
    }
}
