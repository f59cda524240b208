/*
 * Shows an exemplar worksheet for the current appointment in one of two modes, chosen by an
 * isTemplateScreen flag kept in the fragment's arguments. refresh does all setup: it finds the
 * views and creates a NetExemplar trial manager. It then loads the selected items, converts them
 * into patient exemplars and builds an ExcemplerWorksheetRecyclerAdaptor. The adapter gets three
 * callbacks from this class. The change-activity callback opens an add-exemplar dialog or leaves
 * the screen. The start/stop and create-trial callbacks write the template trial-set-end
 * preference.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Core.Worksheets;
using CARD.Skillsbook.Data;
using CARD.Skillsbook.Model;
using Java.Lang;
using Android.Support.V7.Widget;
using Android.Support.V4.View;
using SkillsLogBook.Droid.UI.Adaptors;
using SkillsLogBook.Droid.UI.Helpers;

namespace SkillsLogBook.Droid.UI.NET_Activity
{
    public class NetExemplarWorksheetFrag : BaseFragment
    {
        NetTrialWorksheet trialManager;
        RelativeLayout rootView;
        CARDTherapistProfile profile;
        List<CARDSelectedItem> selectedItemsList;
        /// <summary>
        /// Nothing in this class assigns this field, so the adapter always receives null for the
        /// trial location.
        /// </summary>
        TrialLocationType? trialLocation = null;
        CARDPatientSD currentSD;
        public ExcemplerWorksheetRecyclerAdaptor Worksheetadapter;
        View view;
        Button btnUndo;
        Button btnStartStop;
        RelativeLayout RelChangeActivity;
        RecyclerView lstWorksheet;
        RecyclerView.LayoutManager reviewRecylerManager;
        TextView lblTrialNumber;
        TextView tv_change_activity;
        ImageView iv_back_arrow;
        RecyclerView recyclerPromptsView;
        LinearLayout ExwpanelPrompts;
        bool isTemplateScreen;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The mode is read from the arguments rather than a field, because arguments survive
            // when the framework re-creates the fragment and fields do not.
            isTemplateScreen = Arguments.GetBoolean("isTemplateScreen");
        }

        /// <summary>
        /// The parameterless constructor is the one the framework uses when it re-creates the
        /// fragment; the screen's mode comes back with its arguments.
        /// </summary>
        public NetExemplarWorksheetFrag()
        {
        }

        /// <summary>
        /// The flag is stored in a new Bundle so that OnCreate can read it back after re-creation.
        /// </summary>
        public NetExemplarWorksheetFrag(bool isTemplateScreen)
        {
            Arguments = new Bundle();
            Arguments.PutBoolean("isTemplateScreen", isTemplateScreen);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            if (inflater == null)
                Log.WriteLine("NetExemplarWorksheetFrag frag Oncreate inflater null");
            if (container == null)
                Log.WriteLine("NetExemplarWorksheetFrag frag Oncreate container null");

            view = inflater.Inflate(Resource.Layout.Frag_NetExemplerWorksheet, container, false);
            if (view == null)
                Log.WriteLine("NetExemplarWorksheetFrag frag Oncreate view null");
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            try
            {
                base.OnActivityCreated(savedInstanceState);
                // All setup happens in refresh, and any exception from it here is logged and not
                // rethrown.
                refresh();
            }
            catch (System.Exception ex)
            {
                Log.WriteLine("NetExemplarWorksheetFrag OnActivityCreated", ex);
            }
        }

        /// <summary>
        /// Each call finds the views again and builds a new trial manager and adapter from stored
        /// data. A second call therefore rebuilds the whole list rather than updating it.
        /// </summary>
        internal void refresh()
        {
            profile = ProfileClientManager.GetEmployeeProfileFromRepository();
            btnUndo = view.FindViewById<Button>(Resource.Id.btn_undo);
            btnStartStop = view.FindViewById<Button>(Resource.Id.btn_startstop);
            RelChangeActivity = view.FindViewById<RelativeLayout>(Resource.Id.RelChangeActivity);
            lstWorksheet = view.FindViewById<RecyclerView>(Resource.Id.lstWorksheet);
            reviewRecylerManager = new LinearLayoutManager((Activity));
            lstWorksheet.SetLayoutManager(reviewRecylerManager);
            rootView = view.FindViewById<RelativeLayout>(Resource.Id.rootView);
            lblTrialNumber = view.FindViewById<TextView>(Resource.Id.lblTrialNumber);
            tv_change_activity = view.FindViewById<TextView>(Resource.Id.tv_change_activity);
            iv_back_arrow = view.FindViewById<ImageView>(Resource.Id.iv_back_arrow);
            recyclerPromptsView = view.FindViewById<RecyclerView>(Resource.Id.recycler_prompts);
            ExwpanelPrompts = view.FindViewById<LinearLayout>(Resource.Id.ExwpanelPrompts);

            trialManager = new NetTrialWorksheet(((FragmentMaster)Activity).getCARDAppointment().TherapistID,
            ((FragmentMaster)Activity).getCARDAppointment().PatientID,
            ((FragmentMaster)Activity).getCARDAppointment().AppointmentID,
            ((FragmentMaster)Activity).getCARDAppointment().Date,
            ((FragmentMaster)Activity).getCARDAppointment().UserType,
            WorksheetType.NetExemplar);

            if (trialManager != null)
            {
                // The trial worksheet alert is shown on every refresh.
                CommonFunction.ShowTrialWorksheetAlert(Activity);
            }

            // Empties the list left by an earlier refresh before the field is pointed at a new
            // list.
            if (selectedItemsList != null)
                selectedItemsList.Clear();

            if (isTemplateScreen)
            {
                // Template mode starts with the template items for this patient and appointment,
                // then appends the locally saved NetExemplarTemplate items. Nothing here removes
                // duplicates between the two sources.
                selectedItemsList = LessonClientManager.GetSelectedItemsForTemplate(((FragmentMaster)Activity).getCARDAppointment().PatientID, ((FragmentMaster)Activity).getCARDAppointment().AppointmentID,SelectionType.NetExemplarTemplate);
                selectedItemsList.AddRange(LessonClientManager.GetSelectedItemsForAppointmentLocally(((FragmentMaster)Activity).getCARDAppointment().AppointmentID,SelectionType.NetExemplarTemplate));
            }
            else
                selectedItemsList = LessonClientManager.GetSelectedItemsForAppointmentLocally(((FragmentMaster)Activity).getCARDAppointment().AppointmentID, SelectionType.NetExemplar);

            // The items are reordered before conversion, so the rows follow the order that
            // ReorderSelectedItemsList returns.
            List<CARDPatientExemplar> currentWSAllExemplars = LessonClientManager.SelectedItemToPatientExemplar(LessonClientManager.ReorderSelectedItemsList(selectedItemsList), ((FragmentMaster)Activity).getCARDAppointment().PatientID);

            // The three trailing delegates let the adapter call back into this fragment for the
            // change-activity tap, start/stop taps and trial creation.
            Worksheetadapter = new ExcemplerWorksheetRecyclerAdaptor(Activity, currentWSAllExemplars, ((FragmentMaster)Activity).getCARDAppointment(), rootView, btnUndo, btnStartStop, RelChangeActivity, trialLocation, lblTrialNumber, recyclerPromptsView, ExwpanelPrompts, iv_back_arrow, tv_change_activity,RelChangeActivity_Click,isTemplateScreen,BtnStartStopTapped,CreateTrial);

            lstWorksheet.SetAdapter(Worksheetadapter);
        }

        /// <summary>
        /// The position argument is not used. The branch depends only on the exact text currently
        /// shown in tv_change_activity.
        /// </summary>
        void RelChangeActivity_Click(int position)
        {
            if ((tv_change_activity.Text).Equals("Add New Exemplars"))
            {
                AddExistingExemplarDialogFrag addExemplarDialog = new AddExistingExemplarDialogFrag();
                // The dialog receives this fragment, the root view, the shared trial manager and
                // the mode.
                addExemplarDialog.NewInstance(Activity, this, rootView, trialManager, isTemplateScreen);
                // A non-cancelable dialog cannot be dismissed with back or an outside tap.
                addExemplarDialog.Cancelable = false;
                addExemplarDialog.Show(FragmentManager.BeginTransaction(), "dialog");
            }

            else
            {
                // Any other label leaves the screen by popping the parent's child back stack, when
                // it has entries, and clearing the IsFrag_ExemplarDetailsTrial preference.
                if (ParentFragment.ChildFragmentManager.BackStackEntryCount > 0)
                    ParentFragment.ChildFragmentManager.PopBackStack();

                AppPreferences.getInstance(Activity).setBoleanValue(Resources.GetString(Resource.String.IsFrag_ExemplarDetailsTrial), false);
            }
        }

        /// <summary>
        /// Only template mode writes the preference. It stores trialManager.TrialSetInProgress as
        /// it stands when the adapter invokes this callback.
        /// </summary>
        void BtnStartStopTapped()
        {
            if(isTemplateScreen)
                {
                if (trialManager.TrialSetInProgress)
                    AppPreferences.getInstance(Activity).setBoleanValue(Resources.GetString(Resource.String.IsFrag_isExemplarTemplateTrialSetEnd), true);
                else
                    AppPreferences.getInstance(Activity).setBoleanValue(Resources.GetString(Resource.String.IsFrag_isExemplarTemplateTrialSetEnd), false);

            }

        }

        void CreateTrial()
        {
            // The flag is set to true whether or not this is the template screen.
            AppPreferences.getInstance(Activity).setBoleanValue(Resources.GetString(Resource.String.IsFrag_isExemplarTemplateTrialSetEnd), true);
        }
        /// <summary>
        /// These lifecycle overrides only defer to the base fragment.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
