/*
 * Shows a patient's program checklist, with lessons as rows of a vertical list and appointments as
 * columns of a horizontal header. Once the activity is created, it loads the summary for the host
 * FragmentMaster's patientID. It then measures the SD texts one at a time through delayed handler
 * posts, with CalculateHeightOfRow and CalculateChildHeightOfRow calling each other, and flags
 * which SDs need "see more". Only after every lesson has been walked does SetAdaptor build the
 * lesson list and the header. The static int_scroll_count holds the index of the first visible
 * appointment column. ReLoadDataCell updates it whenever the arrows or a header scroll move the
 * columns, and then refreshes the lesson list. A progress dialog shown on tab 2 is dismissed when
 * the walk ends or when no data is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using SkillsLogBook.Droid.UI.Adaptors;
using Android.Graphics.Drawables;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Support.V4.App;
using Android.Support.Design.Widget;
using CARD.Skillsbook.Core;
using Android.Support.Design.Internal;
using Android.Support.V7.View.Menu;
using SkillsLogBook.Droid.Services;
using SkillsLogBook.Droid.UI.Helpers;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
namespace SkillsLogBook.Droid.UI.ProgramCheckList
{
    [Activity(Label = "ProgramCheckListAct", Theme = "@style/FragmentMasterActionBarTheme", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Landscape, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class ProgramCheckListAct : BaseFragment
    {
        //UI Controls
        internal TextView txtlogout;
        TextView txtlbl, txtshowhideBehaviors, tv_lessionDescription, tv_no_data_available;

        internal LinearLayout btnback;

        RelativeLayout relLayout_check_list;
        LinearLayout llayout_check_list, llayout_header;
        ImageView iv_scroll_left, iv_scroll_right;
        ProgramCheckListAdaptor programCheckListAdaptor;
        RecyclerView rvProgramChecklist;
        public int patientID;
        CARD.Skillsbook.Core.ProgramCheckListSummary programCheckListSummary;
        /// <summary>
        /// Cursors for the measuring walk: FirstListCount is the lesson index and secoundlistCount
        /// is the SD index inside that lesson. initVar resets both to 0.
        /// </summary>
        int FirstListCount = 0;
        int secoundlistCount = 0;
        View view;
        RecyclerView rv_pc_header;
        ProgramCheckListHeaderAdaptor headerAdaptor;
        /// <summary>
        /// Static, so every instance of this class shares it. It holds the zero-based index of the
        /// first visible appointment column and is reset to 0 in OnActivityCreated.
        /// </summary>
        public static int int_scroll_count;

        #region Activity Methods
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            if (inflater == null) Log.WriteLine("CorrespondenceNotesFrag frag Oncreate inflater null",false);
            if (container == null) Log.WriteLine("CorrespondenceNotesFrag frag Oncreate container null",false);
            // The inflated view is kept in a field because initVar looks up its controls later, in
            // OnActivityCreated.
            view = inflater.Inflate(Resource.Layout.ProgramCheckListLayout, container, false);
            if (view == null) Log.WriteLine("CorrespondenceNotesFrag frag Oncreate view null",false);

            return view;
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            try
            {
                base.OnActivityCreated(savedInstanceState);
                // Logs an analytics event tagged with the current appointment ID and the therapist
                // ID.
                AnalyticsServiceDroid.getInstance(this.Activity).setEventValue("Program_Checklist_Screen", "OnCreate"+ ((FragmentMaster)this.Activity).getCARDAppointment().AppointmentID.ToString(), LoginClientManager.TherapistID.ToString(), this.Activity);
                patientID = ((FragmentMaster)this.Activity).patientID;
                // The summary is loaded before initVar runs and may be null; CalculateHeightOfRow
                // handles the null case by showing the "no data" view.
                programCheckListSummary = LessonClientManager.GetProgramCheckListSummary(patientID);
                int_scroll_count = 0;
                initVar();
            }
            catch(Exception ex)
            {
                // Any failure here is logged, and the screen stays as far as it got.
                Log.WriteLine(" ProgramCheckLessionList OnBindViewHolder",ex, true);
            }
        }

        #endregion Activity Methods

        private void initVar()
        {
            FirstListCount = 0;
            secoundlistCount = 0;
            rvProgramChecklist = view.FindViewById<RecyclerView>(Resource.Id.rvProgramChecklist);
            rv_pc_header = view.FindViewById<RecyclerView>(Resource.Id.rv_pc_header);
            tv_no_data_available = view.FindViewById<TextView>(Resource.Id.tv_no_data_available);
            tv_lessionDescription = view.FindViewById<TextView>(Resource.Id.tv_lessionDescription);
            relLayout_check_list = view.FindViewById<RelativeLayout>(Resource.Id.relLayout_check_list);
            llayout_check_list = view.FindViewById<LinearLayout>(Resource.Id.llayout_check_list);
            llayout_header = view.FindViewById<LinearLayout>(Resource.Id.llayout_header);
            iv_scroll_left = view.FindViewById<ImageView>(Resource.Id.iv_scroll_left);
            iv_scroll_right = view.FindViewById<ImageView>(Resource.Id.iv_scroll_right);

            iv_scroll_left.Click += Scroll_to_Left;
            iv_scroll_right.Click += Scroll_to_Right;

            // The progress dialog is shown only on tab 2, but the code that dismisses it accepts
            // tab 2 or tab 3.
            if (((FragmentMaster)this.Activity).selectedTabPosition == 2)
                CommonFunction.ShowProgress(this.Activity, "", "Loading ...");
            iv_scroll_left.Visibility = ViewStates.Gone;
            if (programCheckListSummary!=null)
            {
                // Five or more appointments make the right arrow visible. Four or fewer make it
                // Invisible, which hides it but keeps its space in the layout, unlike Gone.
                if (programCheckListSummary.Appointments.Count > 4)
                    iv_scroll_right.Visibility = ViewStates.Visible;
                else
                    iv_scroll_right.Visibility = ViewStates.Invisible;
            }
            // Starts the measuring chain; the adapters are created only when it finishes.
            CalculateHeightOfRow();
        }
        private void Scroll_to_Left(object sender, EventArgs e)
        {
            // Jumps to the first column and resets the column offset to 0.
            if (programCheckListSummary.Appointments != null)
            {
                rv_pc_header.ScrollToPosition(0);
                ReLoadDataCell(0);
            }
        }
        private void Scroll_to_Right(object sender, EventArgs e)
        {
            if (programCheckListSummary.Appointments != null)
            {
                // Works as a toggle. On the last page, where the start index plus 5 equals the
                // count, it wraps back to 0; otherwise it jumps to the last page. For example,
                // with 8 appointments the first tap moves to start 3, and the next tap sees 3+5 ==
                // 8 and returns to 0.
                if (int_scroll_count + 5 == programCheckListSummary.Appointments.Count)
                {
                    rv_pc_header.SmoothScrollToPosition(0);
                    ReLoadDataCell(0);
                }
                else
                {
                    rv_pc_header.SmoothScrollToPosition(programCheckListSummary.Appointments.Count - 1);
                    ReLoadDataCell(programCheckListSummary.Appointments.Count - 5);
                }
            }
        }
        private void CalculateHeightOfRow()
        {
            // Appointments is read without a null check, so a null list throws here even when
            // Lessons is set. With no summary, no lessons or no appointments the "no data" view
            // takes the place of the list.
            if (programCheckListSummary != null && programCheckListSummary.Lessons != null && programCheckListSummary.Appointments.Count > 0)
            {
                // While lessons remain, the next SD is measured; once FirstListCount reaches
                // Lessons.Count, the lists are built.
                if (FirstListCount < programCheckListSummary.Lessons.Count)
                {
                    CalculateChildHeightOfRow();
                }
                else
                {
                    SetAdaptor();
                }
            }
            else
            {
                // The dialog is dismissed on tab 2 or 3 so the spinner does not stay up when there
                // is nothing to show.
                if (((FragmentMaster)this.Activity).selectedTabPosition == 2
                    || ((FragmentMaster)this.Activity).selectedTabPosition == 3)
                    CommonFunction.DismissProgressBar();

                llayout_check_list.Visibility = ViewStates.Gone;
                tv_no_data_available.Visibility = ViewStates.Visible;
            }
        }
        private void SetAdaptor()
        {
            if (programCheckListSummary.Lessons != null)
            {
                LinearLayoutManager layoutManager = new LinearLayoutManager(Activity);
                rvProgramChecklist.SetLayoutManager(layoutManager);
                // ExpandImageClick is passed in as the callback for expand taps on a lesson row.
                programCheckListAdaptor = new ProgramCheckListAdaptor(this.Activity, programCheckListSummary.Lessons, this.ExpandImageClick, relLayout_check_list);
                rvProgramChecklist.SetAdapter(programCheckListAdaptor);
                // Runs after the lesson adapter is set, because header scrolling calls
                // ReLoadDataCell, which refreshes programCheckListAdaptor.
                SetDateValues();
            }
            else
            {
                llayout_check_list.Visibility = ViewStates.Gone;
                tv_no_data_available.Visibility = ViewStates.Visible;
            }
            if ((FragmentMaster)this.Activity != null)
            {
                if (((FragmentMaster)this.Activity).selectedTabPosition == 2 || ((FragmentMaster)this.Activity).selectedTabPosition == 3)
                    CommonFunction.DismissProgressBar();
            }
        }
        /// <summary>
        /// Measures each SD text of the current lesson in the hidden tv_lessionDescription to
        /// decide whether a "see more" toggle is needed. Each SD waits 10 ms so that layout can set
        /// the TextView height before it is read. A lesson with no SDs, or a null list, is skipped.
        /// </summary>
        private void CalculateChildHeightOfRow()
        {
            int lineCount = 0;
            if (programCheckListSummary.Lessons[FirstListCount].SDs != null && programCheckListSummary.Lessons[FirstListCount].SDs.Count > 0 && secoundlistCount < programCheckListSummary.Lessons[FirstListCount].SDs.Count)
            {
                tv_lessionDescription.SetText(Html.FromHtml(programCheckListSummary.Lessons[FirstListCount].SDs[secoundlistCount].SDText), TextView.BufferType.Normal);
                Handler handler = new Handler();
                // The action runs later on this thread's looper and reads the cursor fields as
                // they are at run time, not as they were when it was posted.
                Action action = () =>
                {
                    if (FirstListCount < programCheckListSummary.Lessons.Count)
                    {
                        if (programCheckListSummary.Lessons[FirstListCount].SDs != null)
                        {
                            // Estimates the line count as the view height divided by the rounded
                            // text size, with integer division. For example, a height of 150 px
                            // and a text size of 40 px give 150/40 = 3, which is more than 2, so
                            // "see more" is flagged.
                            int lineHeight = (int)Math.Round(tv_lessionDescription.TextSize);
                            int textViewHeight = tv_lessionDescription.Height;
                            lineCount = textViewHeight / lineHeight;


                            if (lineCount > 2)
                            {
                                programCheckListSummary.Lessons[FirstListCount].SDs[secoundlistCount].isSeeMoreVisibleChecked = true;
                            }
                            else
                            {
                                programCheckListSummary.Lessons[FirstListCount].SDs[secoundlistCount].isSeeMoreVisibleChecked = false;
                            }
                            // Records the index of the owning lesson on each SD.
                            programCheckListSummary.Lessons[FirstListCount].SDs[secoundlistCount].parentPostion = FirstListCount;

                            if (programCheckListSummary.Lessons[FirstListCount].SDs != null)
                            {
                                if (secoundlistCount < programCheckListSummary.Lessons[FirstListCount].SDs.Count)
                                {
                                    // After the increment the call re-enters this method. Once the
                                    // index passes the last SD, the guard at the top fails and the
                                    // else branch moves on to the next lesson.
                                    secoundlistCount++;
                                    CalculateChildHeightOfRow();
                                }
                                else
                                {
                                    secoundlistCount = 0;
                                    FirstListCount++;
                                    CalculateHeightOfRow();
                                }
                            }
                        }
                    }
                };
                // The 10 ms delay gives layout time to set the TextView height for the new text
                // before it is read.
                handler.PostDelayed(action, 10);
            }
            else
            {
                // Reached when a lesson has no SDs, or when its SDs are exhausted. It resets the
                // SD cursor and moves to the next lesson.
                secoundlistCount = 0;
                FirstListCount++;
                CalculateHeightOfRow();
            }
        }
        /// <summary>
        /// Flips LessionListExpand for the lesson at the given position only. A position outside
        /// the list changes nothing, but the list is still refreshed.
        /// </summary>
        public void ExpandImageClick(int position, View img)
        {
            try
            {
                for (int i = 0; i < programCheckListSummary.Lessons.Count; i++)
                {
                    if (i == position)
                    {
                        if (programCheckListSummary.Lessons[i].LessionListExpand)
                            programCheckListSummary.Lessons[i].LessionListExpand = false;
                        else
                            programCheckListSummary.Lessons[i].LessionListExpand = true;
                    }
                }
                // Redraws every row, not only the toggled lesson.
                programCheckListAdaptor.NotifyDataSetChanged();
            }
            catch (Exception ex)
            {
                Log.WriteLine(" ProgramCheckLessionList ExpandImageClick",ex, true);
            }

        }




        private void SetDateValues()
        {

            int width = llayout_header.Width;
            // Splits the header width into five column widths, so five appointments fit on screen;
            // for example, 1000 px gives 200 px per column.
            width = width / 5;
            LinearLayoutManager layoutManager = new LinearLayoutManager(this.Activity, LinearLayoutManager.Horizontal, false);
            XamarinRecyclerViewOnScrollListener onScrollListener = new XamarinRecyclerViewOnScrollListener(layoutManager);
            // When the listener raises LoadMoreEvent, the column offset becomes the first visible
            // item. The header then snaps to the start when that item is 0, and otherwise to the
            // last visible item.
            onScrollListener.LoadMoreEvent += (object sender, EventArgs e, int FirstVisibleItem, int LastVisibleItem) =>
            {
                ReLoadDataCell(FirstVisibleItem);
                if (FirstVisibleItem == 0)
                {
                    rv_pc_header.ScrollToPosition(0);
                }
                else
                {
                    rv_pc_header.ScrollToPosition(LastVisibleItem);
                }

            };
            rv_pc_header.AddOnScrollListener(onScrollListener);
            rv_pc_header.SetLayoutManager(layoutManager);
            headerAdaptor = new ProgramCheckListHeaderAdaptor(this.Activity, programCheckListSummary.Appointments, width);
            rv_pc_header.SetAdapter(headerAdaptor);

        }

        /// <summary>
        /// Sets the column offset and swaps the right-arrow image depending on whether the given
        /// start index shows the last five appointments. For example, with 7 appointments, start 2
        /// gives 2+5 == 7 and selects the scroll_right image.
        /// </summary>
        private void ReLoadDataCell(int int_next_data)
        {
            if (int_next_data + 5 == programCheckListSummary.Appointments.Count)
                iv_scroll_right.SetImageResource(Resource.Mipmap.scroll_right);
            else
                iv_scroll_right.SetImageResource(Resource.Mipmap.scroll_right_enable);
            int_scroll_count = int_next_data;
            programCheckListAdaptor.NotifyDataSetChanged();
        }

        /// <summary>
        /// Builds two bold lines, one for the date and one for the time. Android N and later use
        /// the overload that takes ModeLegacy, and earlier versions use the one-argument FromHtml.
        /// </summary>
        private ISpanned DateTimeHtml(string str_date, string Time)
        {
            string str_text = "<b>" + str_date + "</b><br /><b>" + Time + "</b>";
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
            {
                return Html.FromHtml(str_text, FromHtmlOptions.ModeLegacy);
            }
            else
            {
                return Html.FromHtml(str_text);
            }
        }
    }
    public class ProgramCheckListModel
    {
        public string LessionName { get; set; }
        public bool LessionListExpand { get; set; }
        public List<CARD.Skillsbook.Core.ProgramCheckLessionList> LessonsLists { get; set; }
    }
}
