/*
 * Shows one appointment's net-session worksheet as a list. OnCreateView inflates the layout into
 * the view field, and OnActivityCreated then reads controls from that view, so the two must run in
 * that order. The appointment comes from the host activity, cast to FragmentMaster. It is used to
 * build a NetTrialWorksheet of type NetSD and to load the appointment's locally saved NetSD
 * selections, which are converted into patient SD records. The records, the trial manager and the
 * screen's buttons and panels go to NetActivityWorksheetAdaptor, which drives them. Tapping the
 * change-activity row leaves the screen through the parent fragment's child back stack and the
 * optional callback.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Core.Worksheets;
using CARD.Skillsbook.Data;
using CARD.Skillsbook.Model;
using Java.Lang;
using static Android.Support.V4.View.ViewPager;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Views.Animations;
using ServiceStack.Text;
using Exception = System.Exception;
using Android.Support.V4.View;
using SkillsLogBook.Droid.UI.Adaptors;
using SkillsLogBook.Droid.UI.Helpers;


namespace SkillsLogBook.Droid.UI.NET_Activity
{
    public class NetActivityWorksheetFrag : BaseFragment
    {
        NetTrialWorksheet trialManager;
        RelativeLayout rootView;
        CARDTherapistProfile profile;
        List<CARDSelectedItem> selectedItemsList;
        CARDPatientSD currentSD;
        View view;
        Button btnUndo;
        Button btnStartStop;
        RelativeLayout RelChangeActivity;
        RecyclerView lstWorksheet;
        TextView lblTrialNumber;
        RecyclerView recyclerPromptsView;
        Action<int> BackStackCalled;
        LinearLayout ExwpanelPrompts;
        RecyclerView.LayoutManager lstWorksheetLinearLayout;
        NetActivityWorksheetAdaptor NetActivityWorksheetAdaptor;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeping the instance across configuration changes keeps its fields, including the
            // callback given to the constructor, which a re-created instance would lack.
            RetainInstance = true;
        }

        /// <summary>
        /// The callback runs with 0 when the user taps the change-activity row.
        /// </summary>
        public NetActivityWorksheetFrag(Action<int> action)
        {
            BackStackCalled = action;
        }
        /// <summary>
        /// With this constructor BackStackCalled stays null, and the click handler then skips the
        /// callback.
        /// </summary>
        public NetActivityWorksheetFrag()
        {

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            if (inflater == null)
                Log.WriteLine("NetActivityWorksheetFrag frag Oncreate inflater null");
            if (container == null)
                Log.WriteLine("NetActivityWorksheetFrag frag Oncreate container null");

            // Passing false for attachToRoot uses the container only for layout parameters; the
            // fragment framework adds the returned view itself.
            view = inflater.Inflate(Resource.Layout.Frag_NetActWorksheet, container, false);
            if (view == null)
                Log.WriteLine("NetActivityWorksheetFrag frag Oncreate view null");
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            try
            {
                base.OnActivityCreated(savedInstanceState);

                profile = ProfileClientManager.GetEmployeeProfileFromRepository();
                btnUndo = view.FindViewById<Button>(Resource.Id.btn_undo);
                btnStartStop = view.FindViewById<Button>(Resource.Id.btn_startstop);
                RelChangeActivity = view.FindViewById<RelativeLayout>(Resource.Id.RelChangeActivity);
                lstWorksheet = view.FindViewById<RecyclerView>(Resource.Id.lstWorksheet);
                rootView = view.FindViewById<RelativeLayout>(Resource.Id.rootView);
                lblTrialNumber = view.FindViewById<TextView>(Resource.Id.lblTrialNumber);
                recyclerPromptsView = view.FindViewById<RecyclerView>(Resource.Id.recycler_prompts);
                ExwpanelPrompts = view.FindViewById<LinearLayout>(Resource.Id.ExwpanelPrompts);

                RelChangeActivity.Click += btnChangeAct_Click;
                // The appointment fields and WorksheetType.NetSD set up the trial manager that the
                // adapter shares for recording trials.
                trialManager = new NetTrialWorksheet(((FragmentMaster)Activity).getCARDAppointment().TherapistID,
                            ((FragmentMaster)Activity).getCARDAppointment().PatientID,
                            ((FragmentMaster)Activity).getCARDAppointment().AppointmentID,
                            ((FragmentMaster)Activity).getCARDAppointment().Date,
                            ((FragmentMaster)Activity).getCARDAppointment().UserType,
                            WorksheetType.NetSD);
              
                // Only items stored on the device for this appointment with SelectionType.NetSD
                // are read.
                selectedItemsList = LessonClientManager.GetSelectedItemsForAppointmentLocally(((FragmentMaster)Activity).getCARDAppointment().AppointmentID, SelectionType.NetSD);
                // Each selected item becomes a patient SD record for the appointment's patient,
                // and these records are the list's rows.
                List<CARDPatientSD> currentWSAllSDs = LessonClientManager.SelectedItemToPatientSD(selectedItemsList, ((FragmentMaster)Activity).getCARDAppointment().PatientID);
                lstWorksheetLinearLayout = new LinearLayoutManager(Activity);
                lstWorksheet.SetLayoutManager(lstWorksheetLinearLayout);
                // The adapter receives the same undo, start/stop, change-activity, trial-number
                // and prompt controls, so it updates them directly. RelChangeActivity keeps this
                // fragment's click handler as well.
                NetActivityWorksheetAdaptor = new NetActivityWorksheetAdaptor(Activity, currentWSAllSDs, trialManager, ((FragmentMaster)Activity).getCARDAppointment(), rootView, btnUndo, btnStartStop, RelChangeActivity, lblTrialNumber, recyclerPromptsView, ExwpanelPrompts, ParentFragment);

                lstWorksheet.SetAdapter(NetActivityWorksheetAdaptor);
            }
            catch (Exception ex)
            {
                Log.WriteLine("Net_ActivityHistoryAct OnActivityCreated", ex);
            }
        }

        /// <summary>
        /// The parent's back stack is popped first, only when it has entries. The callback then
        /// runs, and finally the IsFrag_NetChangeActivity preference is set to false.
        /// </summary>
        void btnChangeAct_Click(object sender, EventArgs e)
        {
            if (ParentFragment.ChildFragmentManager.BackStackEntryCount > 0)
                ParentFragment.ChildFragmentManager.PopBackStack();

            if (BackStackCalled != null)
                BackStackCalled.Invoke(0);

            AppPreferences.getInstance(Activity).setBoleanValue(Resources.GetString(Resource.String.IsFrag_NetChangeActivity), false);
        }

        public override void OnStart()
        {
            // OnStart and OnResume only defer to the base fragment.
            base.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
        }
    }
}
