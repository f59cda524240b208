/*
 * Serves as the WebView client for the worksheet summary page and the home calendar page, showing
 * a progress indicator while a page loads and catching every link the page navigates to. A link
 * containing "summary" opens a popover for editing one set's trial note, and "prev", "next" or
 * "td" links ask the home activity to redraw the calendar for a month. Each constructor sets only
 * the fields its page needs. The calendar constructor supplies the home activity, and the
 * worksheet constructor supplies the root view, worksheet type, lesson and appointment that the
 * note popover uses. While the popover is open, lesson notes load asynchronously and are measured
 * one by one in a hidden TextView through the shared FirstListCount cursor. The RecyclerView
 * adapter is bound only after that measuring ends.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Skillsbook.Core;
using SkillsLogBook.Droid.UI.Note;
using SkillsLogBook.Droid.UI.TAD;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Android.Support.V7.App;
using AlertDialog = Android.App.AlertDialog;
using PopOver;
using Android.Support.V7.Widget;
using System.Threading.Tasks;



namespace SkillsLogBook.Droid.UI.Worksheet
{
    class RazorWebViewClient : WebViewClient
    {

        /// <summary>
        /// Set only by the calendar constructor, and used by the "prev", "next" and "td" links.
        /// </summary>
        HomeAct homeAct;
        Android.App.Activity context;
        RelativeLayout rootView;
        WorksheetType wtype;
        /// <summary>
        /// Set, appointment and question numbers parsed from the last "summary" link, kept so the
        /// save handler can read QuestionID later.
        /// </summary>
        int setno;
        int AppointmentID;
        int QuestionID;
        /// <summary>
        /// Index of the next lesson note to measure in CalculateHeightOfRow.
        /// </summary>
        int FirstListCount = 0;
        TextView txtcancel;
        string lessonid;
        TADSummaryAct SummaryAct;
        CARDAppointment cardappointment;
        /// <summary>
        /// Positions of lesson notes measured as taller than two lines, each stored collapsed, and
        /// handed to the notes adapter.
        /// </summary>
        internal List<ListItemExpandPosition> int_positions_interval_text_see_more = new List<ListItemExpandPosition>();
        /// <summary>
        /// When false, page loads neither show nor dismiss the shared progress indicator.
        /// </summary>
        bool showProgress;
        /// <summary>
        /// Calendar page constructor. It sets only context, homeAct and showProgress.
        /// </summary>
        public RazorWebViewClient(Activity context, HomeAct homeAct, bool showProgress = true)
        {
            this.context = context;
            this.homeAct = homeAct;
            this.showProgress = showProgress;
        }

        /// <summary>
        /// Worksheet summary constructor. It supplies everything OnClick and the lesson-note
        /// loading read.
        /// </summary>
        public RazorWebViewClient(Activity context, RelativeLayout rootView, WorksheetType wtype, TextView txtcancel, string lessonid,TADSummaryAct SummaryAct, CARDAppointment cardappointment, bool showProgress = true)
        {
            this.context = context;
            this.rootView = rootView;
            this.wtype = wtype;
            this.txtcancel = txtcancel;
            this.lessonid = lessonid;
            this.SummaryAct = SummaryAct;
            this.cardappointment = cardappointment;
            this.showProgress = showProgress;

        }
        public override void OnPageFinished(WebView view, string url)
        {
            try
            {
                base.OnPageFinished(view, url);
                // Dismisses the indicator that OnPageStarted showed under the same flag.
                if (showProgress)
                    CommonFunction.DismissProgressBar();
            }
            catch (Exception ex)
            {
                Log.WriteLine("RazorWebViewClient OnPageFinished", ex);

            }
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            try
            {
                base.OnPageStarted(view, url, favicon);
                if (showProgress)
                    CommonFunction.ShowProgress(context);
            }
            catch (Exception ex)
            {
                Log.WriteLine("RazorWebViewClient OnPageStarted", ex);

            }
        }

        /// <summary>
        /// Checks run in order and the first substring match wins, so a URL containing both
        /// "summary" and "next" is treated as a summary link. Returning true stops the WebView from
        /// navigating, even for URLs no branch recognizes. False is returned only when parsing or
        /// handling throws.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView webView, string url)
        {
            try
            {
                if (url.Contains("summary"))
                {
                    // Example: "x:setno=2?aptid=15?qid=7" splits on ':' to
                    // "setno=2?aptid=15?qid=7". It then splits on '?' into three parts, and the
                    // value after '=' in each gives 2, 15 and 7.
                    var summarylist = url.Split(':');
                    var summeryData = summarylist[1].Split('?');
                    setno = Convert.ToInt32(summeryData[0].Split('=')[1]);
                    AppointmentID = Convert.ToInt32(summeryData[1].Split('=')[1]);
                    QuestionID = Convert.ToInt32(summeryData[2].Split('=')[1]);
                    OnClick(txtcancel, setno, AppointmentID);
                    return true;
                }
                else if (url.Contains("prev"))
                {
                    // Only the segment after the first '-' is parsed as the date. The date text
                    // therefore can't itself contain '-'. AddMonths(-1) moves to the previous
                    // month and clamps the day to that month's length.
                    string[] strMonth = url.Split('-');
                    DateTime dt = Convert.ToDateTime(strMonth[1]);
                    DateTime pDate = dt.AddMonths(-1);
                    homeAct.loadHtmlCalender(context, pDate, "prev", homeAct);
                    return true;
                }
                else if (url.Contains("next"))
                {
                    string[] strMonth = url.Split('-');
                    DateTime dt = Convert.ToDateTime(strMonth[1]);
                    DateTime nDate = dt.AddMonths(1);
                    homeAct.loadHtmlCalender(context, nDate, "next", homeAct);
                    return true;
                }
                else if (url.Contains("td"))
                {
                    // Redraws the calendar for the parsed month itself, with an empty direction.
                    string[] strMonth = url.Split('-');
                    DateTime dt = Convert.ToDateTime(strMonth[1]);
                    homeAct.loadHtmlCalender(context, dt, "", homeAct);
                    return true;
                }
                else
                    return true;
            }
            catch (Exception ex)
            {
                Log.WriteLine("RazorWebViewClient ShouldOverrideUrlLoading", ex);
                // Lets the WebView load the URL itself when handling failed.
                return false;
            }
        }



        /// <summary>
        /// v anchors the popover. The worksheet type picks which note type's character limit
        /// applies; NetExemplar and CareGiverTraining share one, and any other type keeps DttSet.
        /// </summary>
        public void OnClick(View v, int setno, int AppointmentID)
        {
            int TRIALNOTE_BODY_CHARACTER_LIMIT = 0;
            NoteTypes correspondenceNoteType = NoteTypes.DttSet;
            switch (wtype)
            {
                case WorksheetType.Dtt:
                    correspondenceNoteType = NoteTypes.DttSet;
                    break;
                case WorksheetType.Tad:
                    correspondenceNoteType = NoteTypes.TadSet;
                    break;
                case WorksheetType.NetSD:
                    correspondenceNoteType = NoteTypes.NetSDSet;
                    break;
                case WorksheetType.NetExemplar:
                case WorksheetType.CareGiverTraining:
                    correspondenceNoteType = NoteTypes.NetExemplarSet;
                    break;
                default:
                    break;
            }
            // Runs outside the try, so a failure here reaches the caller. From
            // ShouldOverrideUrlLoading, that is logged and returns false.
            TRIALNOTE_BODY_CHARACTER_LIMIT = SkillsbookRepository.GetCharacterLimitOfNoteType(correspondenceNoteType);
            try
            {
                // Stored in the shared CommonFunction.popoverView, which the cancel and save
                // handlers dismiss through. Opening another popover replaces this reference.
                CommonFunction.popoverView = new PopoverView(context, Resource.Layout.popup_normal_layout);
                var points = CommonFunction.getPoionts(context.Resources.GetInteger(Resource.Integer.popuppointelargewidth), context.Resources.GetInteger(Resource.Integer.popuppointelargeheight), context);
                CommonFunction.popoverView.setContentSizeForViewInPopover(new Point(points[0], points[1]));
                CommonFunction.popoverView.showPopoverFromRectInViewGroup(rootView, PopoverView.getFrameForView(v), PopoverView.PopoverArrowDirectionAny, true);
                TextView btncancel = (TextView)CommonFunction.popoverView.FindViewById(Resource.Id.txt_cancel);
                TextView txt_Title = (TextView)CommonFunction.popoverView.FindViewById(Resource.Id.txt_Title);
                TextView btnSave = (TextView)CommonFunction.popoverView.FindViewById(Resource.Id.txt_Save);
                TextView btnSeemore = (TextView)CommonFunction.popoverView.FindViewById(Resource.Id.btnseemore);
                TextView txttitle = (TextView)CommonFunction.popoverView.FindViewById(Resource.Id.txtTitle);
                EditText txtExemplar = (EditText)CommonFunction.popoverView.FindViewById(Resource.Id.txtExemplar);
                RecyclerView lvNotes = (RecyclerView)CommonFunction.popoverView.FindViewById(Resource.Id.lvNotes);
                TextView txtlessonnote = (TextView)CommonFunction.popoverView.FindViewById(Resource.Id.txttempnotes);
                TextView txtRemainCharactor = (TextView)CommonFunction.popoverView.FindViewById(Resource.Id.txtRemainCharactor);
                txtRemainCharactor.Visibility = ViewStates.Visible;
                ScrollView SvMainLayout = (ScrollView)CommonFunction.popoverView.FindViewById(Resource.Id.svMainLayout);
                // The notes list starts visible, while the measuring TextView and scroll layout
                // start hidden.
                lvNotes.Visibility = ViewStates.Visible;
                txtlessonnote.Visibility = ViewStates.Gone;
                SvMainLayout.Visibility = ViewStates.Gone;
                // Not awaited, so the popover finishes opening while lesson notes load and are
                // measured in the background.
                LoadSupervisorLessonNotesAsync(lvNotes, txtlessonnote);
                // Looked up by the held appointment's ID, the set number and the worksheet type.
                // An existing note pre-fills the editor.
                CARDPatientTrialNote trialNote = LessonClientManager.GetTrialHistoryNote(cardappointment.AppointmentID, setno, wtype);

                txtlessonnote.Clickable = false;
                btnSeemore.Visibility = ViewStates.Gone;
                SvMainLayout.Clickable = false;
                txt_Title.Text = "Set " + setno.ToString() + " Notes";
                if (trialNote != null)
                {
                    txtExemplar.Text = trialNote.Body;
                }
                btncancel.Click += delegate
                {
                    CommonFunction.popoverView.dissmissPopover(true);
                };
                txtRemainCharactor.Visibility = ViewStates.Visible;
                // Example: with a limit of 500 and a 120-character body, this shows "Remaining
                // characters: 380".
                txtRemainCharactor.Text = (txtExemplar.Text.Length > 0) ? ("Remaining characters: " + ( TRIALNOTE_BODY_CHARACTER_LIMIT - txtExemplar.Text.Length)) : ("Remaining characters: " + TRIALNOTE_BODY_CHARACTER_LIMIT);
                // Caps further typing at the note type's limit.
                txtExemplar.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(TRIALNOTE_BODY_CHARACTER_LIMIT) });
                txtExemplar.TextChanged += delegate (object ve, Android.Text.TextChangedEventArgs eCorrspondBody)
                {
                    txtRemainCharactor.Text = (txtExemplar.Text.Length > 0) ? ("Remaining characters: " + (TRIALNOTE_BODY_CHARACTER_LIMIT - txtExemplar.Text.Length)) : ("Remaining characters: " + TRIALNOTE_BODY_CHARACTER_LIMIT);
                };
                // Dismisses before saving. Reusing the existing note's ID makes the save replace
                // it, while 0 marks a new note.
                btnSave.Click += delegate
                {
                    CommonFunction.popoverView.dissmissPopover(true);
                    var note = new CARDPatientTrialNote()
                    {
                        ID = (trialNote != null) ? trialNote.ID : 0,
                        DateCreated = DateTimeUtil.GetNowConstrained(cardappointment.Date),
                        AppointmentID = cardappointment.AppointmentID,
                        TherapistID = LoginClientManager.TherapistID,
                        PatientID = cardappointment.PatientID,
                        // NET sessions may have multiple popups for each question; use QuestionID; otherwise use original to avoid breaking other worksheets
                        QuestionID = (wtype == WorksheetType.NetSD) ? QuestionID : 0,
                        SetNumber = setno,
                        Body = txtExemplar.Text,
                        UserType = LoginClientManager.UserType, // save notes with user type (therapist or supervisor)
                        WorksheetType = wtype
                    };
                    LessonClientManager.SaveTrialNoteLocally(note);
                    // Reloads the summary page so the saved note is reflected there.
                    SummaryAct.loadWebview();
                };
            }
            catch (Exception ex)
            {
                Log.WriteLine("RazorWebViewClient OnClick", ex);
            }
        }

        /// <summary>
        /// Does nothing when lessonid is null or empty, and then the list gets no adapter.
        /// Exceptions, including from the await, are caught and logged here because an async void
        /// method can't pass them on.
        /// </summary>
        async void LoadSupervisorLessonNotesAsync(RecyclerView lessonNotesList, TextView temptxtlessonnote)
        {
            try
            {
                if (lessonid != null && lessonid != "")
                {
                    Task<List<CARDPatientLessonNote>> notesTask = LessonClientManager.GetPatientLessonNotesAsync(Convert.ToInt32(lessonid), cardappointment.PatientID);
                    List<CARDPatientLessonNote> notes = await notesTask;
                    // Each popup measures its notes anew, from the first.
                    FirstListCount = 0;
                    int_positions_interval_text_see_more.Clear();
                    // Starts the measuring chain at note 0. With an empty list, it binds the
                    // adapter at once.
                    CalculateHeightOfRow(notes, lessonNotesList, temptxtlessonnote);

                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("RazorWebViewClient LoadSupervisorLessonNotesAsync", ex);
            }

        }

        /// <summary>
        /// Measures one note per step. The step shows the note at FirstListCount in the hidden
        /// TextView, posts a 10 ms delayed action that estimates its line count, advances the
        /// cursor and calls itself again. Once every note is measured, it hides the TextView and
        /// binds the adapter. Example: height 150 px with text size 40 gives 3 lines, so the
        /// position is recorded; 100 px gives 2, so it is not.
        /// </summary>
        private void CalculateHeightOfRow(List<CARDPatientLessonNote> notes, RecyclerView lessonNotesList, TextView temptxtlessonnote)
        {
            if (FirstListCount < notes.Count)
            {
                temptxtlessonnote.Visibility = ViewStates.Visible;
                int lineCount = 0;
                // The star for pinned notes, the date and the HTML-parsed body are measured
                // together as one string.
                temptxtlessonnote.SetText((notes[FirstListCount].IsPinned ? "★" : "") + Html.FromHtml(string.Format("{0} - {1}", notes[FirstListCount].DateCreated.ToShortDateString(), notes[FirstListCount].Body)), TextView.BufferType.Normal);
                // Created on the calling thread's looper, so the measuring steps run back on that
                // thread.
                Handler handler = new Handler();
                Action myAction = () =>
                {
                    // Line height is approximated by the text size in pixels, ignoring extra line
                    // spacing.
                    int lineHeight = (int)Math.Round(temptxtlessonnote.TextSize);
                    int height = temptxtlessonnote.Height;
                    lineCount = height / lineHeight;
                    if (lineCount > 2)
                    {
                        ListItemExpandPosition item = new ListItemExpandPosition();
                        item.ItemPosition = FirstListCount;
                        item.IsExpand = false;
                        int_positions_interval_text_see_more.Add(item);
                    }
                    // FirstListCount is an instance field. It is the shared cursor across these
                    // posted steps, reset only when a popup starts measuring.
                    FirstListCount = FirstListCount + 1;
                    CalculateHeightOfRow(notes, lessonNotesList, temptxtlessonnote);

                };
                // The delay gives the TextView a layout pass, so Height reflects the newly set
                // text.
                handler.PostDelayed(myAction, 10);
            }
            else
            {
                temptxtlessonnote.Visibility = ViewStates.Gone;
                // The adapter receives the same list instance that the measuring steps filled.
                WorksheetNotesAdaptor notesAdaptor = new WorksheetNotesAdaptor(int_positions_interval_text_see_more, notes);
                LinearLayoutManager mLayoutManager = new LinearLayoutManager(context);
                lessonNotesList.SetLayoutManager(mLayoutManager);
                lessonNotesList.SetAdapter(notesAdaptor);
            }
        }
    }
    /// <summary>
    /// Extends TrialSummary with a question id.
    /// </summary>
    public class TrialSummaryAnd : TrialSummary
    {
        public int questionid;
    }
}
