/*
 * An Android fragment where the user picks a lesson and then one of its SDs to open a DTT
 * worksheet for the host's current appointment. Lessons fill one list, and picking a lesson (by
 * tap, by the remembered lesson ID, or by restoring a saved selection) fills the SD list and loads
 * that lesson's notes with pinned notes first. Choosing an SD in ActivityClick or receiving one
 * through setObject stores a serialized CARDDttSelection, the new-DTT flag and the lesson ID in
 * AppPreferences, then shows a DttWorksheetFrag in a child container on the back stack.
 * OnActivityCreated depends on the view inflated in OnCreateView.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Activities;
using SkillsLogBook.Droid.UI.Adaptors;
using SkillsLogBook.Droid.UI.Fragments;
using SkillsLogBook.Droid.UI.Fragments.Master;
using SkillsLogBook.Droid.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SkillsLogBook.Droid
{
    /// <summary>
    /// Every path to the host goes through a cast of Activity to FragmentMaster, so hosting this
    /// fragment in any other activity throws InvalidCastException.
    /// </summary>
    public class ChooseDttActivityFrag : BaseFragment, IOperations
    {
        RecyclerView.LayoutManager mactivityLayoutManager;
        RecyclerView.LayoutManager mlessonLayoutManager;
        /// <summary>
        /// Holds the object handed to setObject only while it builds a selection, then is cleared
        /// back to null.
        /// </summary>
        NetSdtoDttOrTad netSdtoDttOrTad;
        View view;
        RelativeLayout rootView;
        RecyclerView lstActivity;
        RecyclerView lstLessons;
        LessonNotesAdaptor lessonnoteadptor;

        public CARDPatientSD SelectedSD { get; set; }
        public CARDPatientLesson SelectedLesson { get; set; }
        public CARDSkillSection SelectedSection { get; set; }
        /// <summary>
        /// While true, setObject rejects any incoming selection and shows a dialog instead.
        /// </summary>
        public bool inprogress = false;
        /// <summary>
        /// SDs of the selected lesson, ordered by PotentiallyLost descending; ActivityClick looks
        /// up the tapped SD here by SDID, so it stays null until lessonSelected has run with a
        /// non-null lesson.
        /// </summary>
        List<CARDPatientSD> patientSDs;
        /// <summary>
        /// The lesson used by pull-to-refresh and ActivityClick. lessonSelected's parameter has the
        /// same name and shadows this field, so calling lessonSelected alone does not update it.
        /// </summary>
        CARDPatientLesson currentLesson;

        WorksheetType worksheetType;
        List<CARDPatientLesson> lessons;
        List<CARDPatientSD> sds;
        ActivityAdaptor actAdaptor;
        RecyclerView lessonnote;
        RecyclerView.LayoutManager mlessonnoteLayoutManager;
        LessonAdaptor lessonadaptor;
        Android.Support.V4.Widget.SwipeRefreshLayout swipeContainer;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public ChooseDttActivityFrag() { }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            base.OnCreateView(inflater, container, savedInstanceState);

            // Records the screen open with the appointment ID appended to the event name.
            AnalyticsServiceDroid.getInstance(Activity).setEventValue("DTT_Data_Sheet_Screen", "OnCreate" + ((FragmentMaster)Activity).getCARDAppointment().AppointmentID.ToString(), LoginClientManager.TherapistID.ToString(), Activity);

            // These null checks only log, and execution continues to the Inflate call.
            if (inflater == null)
                Log.WriteLine("ChooseDttActivityFrag frag Oncreate inflater null", false);
            if (container == null)
                Log.WriteLine("ChooseDttActivityFrag frag Oncreate container null", false);
            // attachToRoot is false because the fragment manager attaches the returned view
            // itself.
            view = inflater.Inflate(Resource.Layout.choose_dtt_activity, container, false);
            if (view == null)
                Log.WriteLine("ChooseDttActivityFrag frag Oncreate view null", false);

            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // The whole setup is in one try block, so any failure is logged and the screen is left
            // set up only up to the failing step.
            try
            {
                base.OnActivityCreated(savedInstanceState);
                // The worksheet type filters both the lessons and the SDs fetched below.
                worksheetType = WorksheetType.Dtt;
                lstActivity = view.FindViewById<RecyclerView>(Resource.Id.lstActivity);
                lstLessons = view.FindViewById<RecyclerView>(Resource.Id.lstLessons);
                lessonnote = view.FindViewById<RecyclerView>(Resource.Id.lessonnote);
                mlessonnoteLayoutManager = new LinearLayoutManager(Activity);
                lessonnote.SetLayoutManager(mlessonnoteLayoutManager);
                rootView = view.FindViewById<RelativeLayout>(Resource.Id.rootView);

                mlessonLayoutManager = new LinearLayoutManager(Activity);
                lstLessons.SetLayoutManager(mlessonLayoutManager);

                mactivityLayoutManager = new LinearLayoutManager(Activity);
                lstActivity.SetLayoutManager(mactivityLayoutManager);

                lessons = LessonClientManager.GetLessonsForPatientLocally(((FragmentMaster)Activity).getCARDAppointment().PatientID, worksheetType);
                // The adapter calls back into lessonClick with a list position and into
                // maintenanceClick with the tapped view.
                lessonadaptor = new LessonAdaptor(lessons, Activity, lessonClick, maintenanceClick, WorksheetType.Dtt);
                lstLessons.SetAdapter(lessonadaptor);

                // Clearing both adapters makes lessonSelected and LoadSupervisorLessonNotesAsync
                // create new adapters for the RecyclerViews just found, instead of updating
                // adapters bound to a previous view.
                actAdaptor = null;
                lessonnoteadptor = null;
                swipeContainer = view.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.swipeContainer);
                swipeContainer.SetColorSchemeResources(Android.Resource.Color.HoloBlueBright,
                                                        Android.Resource.Color.HoloBlueDark,
                                                        Android.Resource.Color.HoloBlueLight,
                                                        Android.Resource.Color.HoloGreenDark);

                //This event occurs when the layout is being pulled down for refreshing
                swipeContainer.Refresh += SwipeContainer_Refresh;
                // Restoring runs only when no worksheet is on the child back stack. For example,
                // with the flag true and a saved selection holding two TargetExemplarIDs, the
                // worksheet is reopened, its lesson's SDs are shown, and the return skips the
                // remembered-lesson path below.
                if (ChildFragmentManager.BackStackEntryCount == 0)
                {
                    CARDDttSelection selection = LessonClientManager.GetDttSelectionForAppointmentLocally(((FragmentMaster)Activity).getCARDAppointment().AppointmentID);

                    // Missing preference defaults to false, so a fresh install never tries to
                    // restore.
                    bool isNewDttCreated = AppPreferences.getInstance(Activity).getBoleanValue(Resources.GetString(Resource.String.isnewDTTcreated), false);
                    if (isNewDttCreated)
                    {

                        if (selection != null)
                            if (selection.TargetExemplarIDs.Count > 0)
                            {
                                DttWorksheetFrag fragment = new DttWorksheetFrag();
                                var selectionJson = Newtonsoft.Json.JsonConvert.SerializeObject(selection);
                                AppPreferences.getInstance(Activity).setStringValue(Resources.GetString(Resource.String.dtselectedsessions), selectionJson);
                                AppPreferences.getInstance(Activity).setBoleanValue(Resources.GetString(Resource.String.isnewDTTcreated), true);

                                // The same key lessonClick writes and the fallback path below
                                // reads.
                                AppPreferences.getInstance(Activity).setIntValue(Resources.GetString(Resource.String.lstselectedposition), selection.Lesson.LessonID);
                                lessonadaptor.NotifyDataSetChanged();

                                ChildFragmentManager.BeginTransaction().Replace(Resource.Id.baseActivityContainerFrag, fragment).AddToBackStack(Resources.GetString(Resource.String.ActivityStack)).CommitAllowingStateLoss();
                                // The lesson is matched by selection.SD.LessonID; SingleOrDefault
                                // throws if two lessons share that ID, and a null result is
                                // ignored by lessonSelected.
                                lessonSelected(lessons.Where(ee => ee.LessonID == selection.SD.LessonID).SingleOrDefault());
                                return;
                            }
                    }

                }
                // -1 marks that no lesson was remembered, in which case the SD and note lists stay
                // empty until a lesson is tapped.
                var rememberedLessonID = AppPreferences.getInstance(Activity).getIngValue(Resources.GetString(Resource.String.lstselectedposition), -1);
                if (rememberedLessonID != -1)
                {
                    currentLesson = lessons.Where(c => c.LessonID == rememberedLessonID).FirstOrDefault();
                    lessonSelected(lessons.Where(c => c.LessonID == rememberedLessonID).FirstOrDefault());
                }

            }
            catch (Exception ex)
            {
                Log.WriteLine("ChooseDttActivityFrag:: OnActivityCreated", ex);
            }
        }
        /// <summary>
        /// Handles pull-to-refresh by reloading notes for currentLesson; when no lesson is selected
        /// the spinner is stopped at once. Errors during loading are caught inside
        /// LoadSupervisorLessonNotesAsync, so the spinner is always reset.
        /// </summary>
        async void SwipeContainer_Refresh(object sender, EventArgs e)
        {
            if (currentLesson != null)
                await LoadSupervisorLessonNotesAsync(currentLesson);

            (sender as Android.Support.V4.Widget.SwipeRefreshLayout).Refreshing = false;
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
        }
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
        }

        /// <summary>
        /// Fetches the lesson's notes, reorders them with pinned notes first, and binds them to the
        /// notes list. It returns the reordered list, or null when the lesson is null or the fetch
        /// did not complete successfully.
        /// </summary>
        private async Task<List<CARDPatientLessonNote>> LoadSupervisorLessonNotesAsync(CARDPatientLesson lesson)
        {
            Task<List<CARDPatientLessonNote>> notesTask = null;
            if (lesson != null)
            {
                try
                {
                    notesTask = LessonClientManager.GetPatientLessonNotesAsync(lesson.LessonID, lesson.PatientID);

                    List<CARDPatientLessonNote> notes = await notesTask;

                    //get & split off the pinned notes.
                    List<CARDPatientLessonNote> pinnedNote = notes.Where(n => n.IsPinned == true).OrderByDescending(n => n.DateUpdated).ToList();
                    List<CARDPatientLessonNote> unpinnedNotes = notes.Where(n => n.IsPinned == false).ToList();

                    //modify notes, move pinned to beginning of list.
                    notes.Clear();
                    if (pinnedNote != null)
                    {
                        notes.AddRange(pinnedNote);
                    }

                    if (unpinnedNotes != null)
                    {
                        notes.AddRange(unpinnedNotes);
                    }

                    // The first load creates and attaches the adapter; later loads hand the
                    // existing adapter a copy of the list and redraw it.
                    if (lessonnoteadptor == null)
                    {
                        lessonnoteadptor = new LessonNotesAdaptor(Activity, notes);
                        lessonnote.SetAdapter(lessonnoteadptor);
                    }
                    else
                    {
                        lessonnoteadptor.LessonNote = notes.ToList();
                        lessonnoteadptor.NotifyDataSetChanged();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLine("ChooseDttActivityFrag::LoadSupervisorLessonNotesAsync", ex);
                }
            }

            // Because notes is the same list object as the task's result, a successful fetch
            // returns the reordered list, even if binding later threw.
            if (notesTask == null || notesTask.Status != TaskStatus.RanToCompletion)
                return null;
            return notesTask.Result;
        }

        /// <summary>
        /// The position is used directly as an index into lessons, so the adapter's positions must
        /// match that list's order.
        /// </summary>
        public void lessonClick(int position)
        {
            currentLesson = lessons[position];

            AnalyticsServiceDroid.getInstance(Activity).setEventValue("DTT_Choose_Lesson_Screen", "lessonClick_"
                + currentLesson.LessonID.ToString() + "appointmentId_" + ((FragmentMaster)Activity).getCARDAppointment().AppointmentID.ToString(), LoginClientManager.TherapistID.ToString(), Activity);

            AnalyticsServiceDroid.getInstance(Activity).setLessonValue(currentLesson.Name, LoginClientManager.TherapistID.ToString(), Activity);

            // Saving the lesson ID lets OnActivityCreated reselect this lesson the next time the
            // view is created.
            AppPreferences.getInstance(Activity).setIntValue(Resources.GetString(Resource.String.lstselectedposition), currentLesson.LessonID);
            lessonSelected(currentLesson);
            lessonadaptor.NotifyDataSetChanged();
        }
        public void maintenanceClick(View view)
        {
            CommonFunction.ShowMaintenanceIcon(Activity, rootView, view);
        }
        /// <summary>
        /// Opens a worksheet for the tapped SD, whose ID is read from the view tag under Tag_ID.
        /// The selection is saved with an empty TargetExemplarIDs list, which as saved does not
        /// pass the Count &gt; 0 check OnActivityCreated uses to restore a worksheet.
        /// </summary>
        public void ActivityClick(int position, View v)
        {
            int sdid = Convert.ToInt32(v.GetTag(Resource.Id.Tag_ID));

            CARDDttSelection selection = new CARDDttSelection();
            selection.Lesson = new CARDPatientLesson();
            selection.Lesson = currentLesson;
            selection.TargetExemplarIDs = new List<int>();
            selection.SD = new CARDPatientSD();
            selection.SD = patientSDs.Where(ee => ee.SDID == sdid).SingleOrDefault();

            DttWorksheetFrag fragment = new DttWorksheetFrag();
            var selectionJson = Newtonsoft.Json.JsonConvert.SerializeObject(selection);
            AppPreferences.getInstance(Activity).setStringValue(Resources.GetString(Resource.String.dtselectedsessions), selectionJson);
            AppPreferences.getInstance(Activity).setBoleanValue(Resources.GetString(Resource.String.isnewDTTcreated), true);
            // CommitAllowingStateLoss lets the transaction commit even after the activity has
            // saved its state, at the cost of the change not being kept if that state is restored.
            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.baseActivityContainerFrag, fragment).AddToBackStack(Resources.GetString(Resource.String.ActivityStack)).CommitAllowingStateLoss();

        }
        /// <summary>
        /// Loads the lesson's SDs, lists potentially lost SDs first, and rebinds the SD list; null
        /// input does nothing. The notes load is not awaited, so notes appear once the fetch
        /// finishes, and errors there are logged.
        /// </summary>
        public void lessonSelected(CARDPatientLesson currentLesson)
        {
            if (currentLesson != null)
            {
                patientSDs = LessonClientManager.GetSDsForLessonLocally(((FragmentMaster)Activity).getCARDAppointment().PatientID, currentLesson.LessonID, worksheetType);
                patientSDs = patientSDs.OrderByDescending(s => s.PotentiallyLost).ToList();
                if (actAdaptor == null)
                {
                    actAdaptor = new ActivityAdaptor(patientSDs, ActivityClick, Activity, WorksheetType.Dtt, rootView);
                    lstActivity.SetAdapter(actAdaptor);
                }
                else
                {
                    actAdaptor.PatientSD = patientSDs;
                    actAdaptor.NotifyDataSetChanged();
                }
                LoadSupervisorLessonNotesAsync(currentLesson);
            }

        }


        /// <summary>
        /// Receives an SD chosen elsewhere and opens a worksheet for it; the cast throws for any
        /// type other than NetSdtoDttOrTad, and null does nothing.
        /// </summary>
        public void setObject(object obj)
        {
            if (inprogress)
                DialogManager.getInstance().positiveButtonDialog(Activity, " ", Resources.GetString(Resource.String.ovalstepinprogress), true);
            else
            {
                netSdtoDttOrTad = (NetSdtoDttOrTad)obj;

                if (netSdtoDttOrTad != null)
                {
                    CARDDttSelection selection = new CARDDttSelection();
                    selection.Lesson = new CARDPatientLesson();
                    selection.Lesson = netSdtoDttOrTad.lessons;
                    selection.TargetExemplarIDs = new List<int>();
                    selection.SD = netSdtoDttOrTad.sds;

                    DttWorksheetFrag fragment = new DttWorksheetFrag();
                    var selectionJson = Newtonsoft.Json.JsonConvert.SerializeObject(selection);
                    AppPreferences.getInstance(Activity).setStringValue(Resources.GetString(Resource.String.dtselectedsessions), selectionJson);
                    AppPreferences.getInstance(Activity).setBoleanValue(Resources.GetString(Resource.String.isnewDTTcreated), true);
                    // The remembered lesson comes from selection.Lesson, while the SD list below
                    // is chosen by selection.SD.LessonID.
                    AppPreferences.getInstance(Activity).setIntValue(Resources.GetString(Resource.String.lstselectedposition), selection.Lesson.LessonID);

                    if (lessonadaptor != null)
                        lessonadaptor.NotifyDataSetChanged();
                    // Popping the current worksheet entry before adding the new one keeps a single
                    // worksheet on the child back stack.
                    ChildFragmentManager.PopBackStack();
                    ChildFragmentManager.BeginTransaction().Replace(Resource.Id.baseActivityContainerFrag, fragment).AddToBackStack(Resources.GetString(Resource.String.ActivityStack)).CommitAllowingStateLoss();
                    netSdtoDttOrTad = null;
                    lessonSelected(lessons.Where(ee => ee.LessonID == selection.SD.LessonID).SingleOrDefault());
                }
            }
        }

        /// <summary>
        /// Part of IOperations; this fragment has no object to hand back, so it always returns
        /// null.
        /// </summary>
        public object getObject()
        {
            return null;
        }
    }

}
