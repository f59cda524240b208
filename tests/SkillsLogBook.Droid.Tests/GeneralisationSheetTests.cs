/*
 * Exercises the exemplar generalisation sheet, its set notes and trial summary page, and the
 * program checklist of appointment 7004. Screen dumps and loaded HTML pages are compared with what
 * the app stores locally. Most tests start from OpenSheetWithDogForMother, which opens the started
 * appointment, chooses activity 702 and gives Dog the person type Mother so that Dog can take
 * trials. Names, Row and Ticks turn dump text into exemplar names, 1-based row indexes and ticked
 * checklist columns, and Page reads the HTML file a web view shows. The class fixture keeps app
 * state between tests, so no test can rely on the exemplar order a previous one left.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Xunit;

namespace SkillsLogBook.Droid.Tests
{
    /// <summary>
    /// The exemplar generalisation sheet (exemplars Dog 801 and Cat 802 of activity 702 "Point to
    /// animals", Nose and Ear of activity 707 "Touch body parts"; person type Mother), its trial summary and the program checklist of Mia Lopez's
    /// appointment today (7004), whose earlier sessions are 7002, 7001 and four with generalisation
    /// trials 7, 14, 21 and 28 days ago.
    /// </summary>
    public class GeneralisationSheetTests : SheetTests, IClassFixture<PhoneFixture>
    {
        public GeneralisationSheetTests(PhoneFixture phone) : base(phone)
        {
        }

        /// <summary>
        /// Opens the sheet and gives Dog the person type Mother (the popover keeps its choice, so
        /// Mother is tapped only if it is not ticked yet).
        /// </summary>
        string OpenSheetWithDogForMother()
        {
            OpenStartedAppointment();
            string shown = Run("tap Exemplar Generalisation", "tap Receptive Identification: Point to animals");
            // Names are sorted descending before comparing, so any order an earlier test left is
            // accepted as long as the exemplars are exactly Dog and Cat.
            Assert.Equal(new[] { "Dog", "Cat" }, Names(shown).OrderByDescending(n => n));
            shown = Run("tap exemplargeneral#" + Row(shown, "Dog"), "tap Person");
            if (!Regex.IsMatch(shown, "txtExempler TextView \"Mother\"\\s*imgSelect ImageView \\[ic_correct\\]"))
                Run("tap Mother");
            // Closing the popover returns the sheet's dump, where Dog now shows its type.
            return Run("tap Close");
        }

        static string[] Names(string shown)
        {
            // Reads each exemplardefn label, in on-screen order.
            return Regex.Matches(shown, "exemplardefn TextView \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
        }

        static int Row(string shown, string name)
        {
            // Gives the 1-based index that the #n command suffix expects. An absent name gives 0,
            // because IndexOf returns -1.
            return Array.IndexOf(Names(shown), name) + 1;
        }

        static int[] Ticks(string shown, string sd)
        {
            // Cuts the dump from the activity's label up to the next lesson description, lesson
            // title or the end, so only that activity's row is searched.
            string row = Regex.Match(shown, "TextView \"" + sd + "\"(.*?)(tv_lessionDescription_checklist|Llayout_lessionTitle|$)", RegexOptions.Singleline).Groups[1].Value;
            // Returns the digit of each ticked iv_pc_tickN image, which is the column number.
            // Ticks on iv_pc_tick3 and iv_pc_tick5 give {3, 5}.
            return Regex.Matches(row, "iv_pc_tick(\\d) ImageView \\[ic_correct\\]").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        }

        static string Page(string shown)
        {
            // Reads the HTML file loaded by the summary web view, from the path printed in the
            // dump.
            return File.ReadAllText(Regex.Match(shown, @"TADSwebviewload WebView page (\S+\.html)").Groups[1].Value);
        }

        [Fact]
        public void An_exemplar_given_a_type_takes_trials_moves_down_and_its_set_gets_a_note()
        {
            string shown = OpenSheetWithDogForMother();
            int dog = Row(shown, "Dog");
            Assert.Matches("exemplardefn TextView \"Dog\"\\s*txtexemplargen TextView \"Person : Mother\"", shown);

            // Dog takes a correct and then an incorrect trial; no Start Set tap comes before them
            // on this sheet.
            shown = Run("tap teachCorrect#" + dog, "tap teachIncorrect#" + dog);
            Assert.Contains("EGWlblTrialNumber TextView \"Trial 2\"", shown);
            int set = LastSet(WorksheetType.ExemplarGeneralization);
            Assert.Equal(new[] { (801, DiscreteTrialResponseType.Correct), (801, DiscreteTrialResponseType.Incorrect) },
                         SkillsbookRepository.GetAppointmentTrials(7004).Where(t => t.WorksheetType == WorksheetType.ExemplarGeneralization && t.SetNumber == set).OrderBy(t => t.TrialNumber).Select(t => (t.ExemplarID, t.Response)));

            string[] before = Names(shown);
            shown = Run("tap exemplardown#1");
            // Moving row 1 down swaps the first two names. The stored NetExemplar selection,
            // ordered by its order numbers, must follow the new screen order, with Dog as 801 and
            // Cat as 802.
            Assert.Equal(new[] { before[1], before[0] }, Names(shown));
            Assert.Equal(Names(shown).Select(n => n == "Dog" ? 801 : 802), LessonClientManager.GetSelectedItemsForAppointmentLocally(7004, SelectionType.NetExemplar).OrderBy(i => i.OrderNumber).Select(i => i.ItemID));

            // The exemplardel button on Dog's row leads to Trials, which opens the note of the
            // current set.
            shown = Run("tap exemplardel#" + Row(shown, "Dog"), "tap Trials");
            Assert.Contains("popup_trial_sessionnote_head TextView \"Set " + set + " Notes\"", shown);
            shown = Run("type popup_trialdial_txt_notes Calm and attentive", "tap Save");
            Assert.DoesNotContain("popup_trialdial_txt_notes", shown);
            // The saved note is read back from local storage by appointment, set and worksheet
            // type.
            Assert.Equal("Calm and attentive", LessonClientManager.GetTrialHistoryNote(7004, set, WorksheetType.ExemplarGeneralization).Body);
        }

        [Fact]
        public void Each_exemplar_keeps_its_own_types_a_new_type_is_listed_and_new_lesson_notes_are_measured()
        {
            string shown = OpenSheetWithDogForMother();
            int dog = Row(shown, "Dog"), cat = Row(shown, "Cat");
            // Cat's popover starts with the last choice, Mother; its 4th type row is the stimulus Dog.
            shown = Run("tap exemplargeneral#" + cat, "tap Stimulus", "tap txtExempler#4", "tap Close");
            Assert.Matches("\"Dog\"\\s*txtexemplargen TextView \"Person : Mother\"", shown);
            Assert.Matches("\"Cat\"\\s*txtexemplargen TextView \"Person : Mother - Stimulus : Dog\"", shown);
            // Apply to all withholds from Dog, which is mastered, the stimulus that is Dog itself.
            shown = Run("tap exemplargeneral#" + cat, "tap Apply to all", "tap OK");
            Assert.Matches("\"Dog\"\\s*txtexemplargen TextView \"Person : Mother\"", shown);
            Run("tap exemplargeneral#" + cat, "tap Stimulus", "tap txtExempler#4", "tap Close");

            // txtnew opens a text field. The typed Aunt is listed as a new unticked row 2 after
            // Mother, which stays ticked.
            shown = Run("tap exemplargeneral#" + dog, "tap Person", "tap txtnew", "type genspe_add_txt_text Aunt", "tap Close");
            Assert.Matches("\"Mother\"\\s*imgSelect ImageView \\[ic_correct\\]\\s*row 2:\\s*imgCheck ImageView\\s*txtExempler TextView \"Aunt\"", shown);

            // The trials popup is opened and cancelled once before the lesson note is added; the
            // note added after that must still appear the next time it opens.
            Run("tap Close", "tap exemplardel#" + dog, "tap Trials", "tap popup_genaralization_btn_cancel");
            // The lesson note is added directly to the service data, under lock. Repeating the
            // sentence 12 times makes it long enough that the popup cuts it short behind Read
            // more.
            lock (store)
                store.Data.LessonNotes.Add(new LessonNote { LessonNoteID = 963, LessonID = 601, PatientID = 501, Body = string.Concat(Enumerable.Repeat("Wait for eye contact before each trial. ", 12)), DateCreated = DateTime.Now });
            shown = Run("tap exemplardel#" + dog, "tap Trials");
            Assert.Matches("Wait for eye contact[^\"]*\"\\s*tv_see_more TextView \"Read more\"", shown);
        }

        [Fact]
        public void Change_activity_once_the_set_is_stopped_returns_to_the_chooser_for_another_activity()
        {
            string shown = OpenSheetWithDogForMother();
            // While the set runs, Change Activity is disabled and the device reports that nothing
            // took the tap. Execute is called directly because Run would fail on that output.
            Assert.Contains("EGWRelChangeActivity RelativeLayout (background btn_inactive) (disabled)", shown);
            Assert.Equal("nothing took the tap on 'Change Activity'", device.Execute("tap Change Activity"));

            // Stopping the set enables Change Activity. The chooser then returns, and another
            // activity, Touch body parts, lists its own exemplars.
            shown = Run("tap EGWbtnStop", "tap Change Activity");
            Assert.DoesNotContain("EGWlstWorksheet", shown);
            Assert.Contains("textitem TextView \"Receptive Identification: Point to animals\"", shown);
            Assert.Equal(new[] { "Nose", "Ear" }, Names(Run("tap Receptive Identification: Touch body parts")));
        }

        [Fact]
        public void A_trial_on_an_exemplar_without_a_generalisation_type_is_refused()
        {
            string shown = OpenSheetWithDogForMother();
            int cat = Row(shown, "Cat");
            // Cat has no generalisation type, so its type label is empty and its correct button is
            // disabled.
            Assert.Matches("exemplardefn TextView \"Cat\"\\s*txtexemplargen TextView\\s*linearLayout3 LinearLayout\\s*teachCorrect LinearLayout \\(background btn_start_selector\\) \\(disabled\\)", shown);
            // Stored trials are counted before the tap; the count must be unchanged after the
            // refused tap.
            int trials = SkillsbookRepository.GetAppointmentTrials(7004).Count;

            Assert.Equal("nothing took the tap on 'teachCorrect#" + cat + "'", device.Execute("tap teachCorrect#" + cat));
            Assert.Equal(trials, SkillsbookRepository.GetAppointmentTrials(7004).Count);
        }

        [Fact]
        public void The_trial_summary_shows_the_sets_with_their_notes_and_edits_a_set_note()
        {
            string shown = OpenSheetWithDogForMother();
            int dog = Row(shown, "Dog");
            // One trial and a saved set note give the summary a set with a note to show.
            Run("tap teachCorrect#" + dog, "tap exemplardel#" + dog, "tap Trials", "type popup_trialdial_txt_notes First note", "tap Save");
            int set = LastSet(WorksheetType.ExemplarGeneralization);

            shown = Run("tap exemplardel#" + dog, "tap Trial Summary");
            Assert.Contains("== TADSummaryAct", shown);
            string page = Page(shown);
            // The edit link names the set, the appointment and the activity as QuestionID. For set
            // 3 it reads summary:set=3?AppointmentID=7004?QuestionID=702.
            string link = "summary:set=" + set + "?AppointmentID=7004?QuestionID=702";
            // Runs of whitespace are collapsed to single spaces so that the pattern, which does
            // not cross line breaks, can span the page's lines.
            Assert.Matches("<strong>Set " + set + "</strong>.*?First note<br/><br/></div> <a href='" + Regex.Escape(link) + "'>Edit Set Note</a>", Regex.Replace(page, "\\s+", " "));
            // The session of 7 days ago, at 9:30, must be listed in the same "g" format.
            Assert.Contains(DateTime.Today.AddDays(-7).AddHours(9.5).ToString("g"), page);
            // Activity 702 has its own criterion, which overrides the sheet's (80%, 80%, 2, 2).
            Assert.Contains("<td>Overall 90%</td><td>Target 100%</td><td>3 Night(s)</td><td>1 Therapist(s)</td>", page);

            // The link command follows the edit link, which opens the note editor filled with the
            // saved note.
            shown = Run("link " + link);
            Assert.Contains("txtExemplar EditText \"First note\"", shown);
            Assert.Matches("txtTitle TextView\\s*lvNotes", shown);
            // Saving returns to the summary, and the reloaded page must show the new note in place
            // of the old one.
            page = Page(Run("type txtExemplar Second note", "tap txt_Save"));
            Assert.Contains("Second note", page);
            Assert.DoesNotContain("First note", page);
            Assert.Equal("Second note", LessonClientManager.GetTrialHistoryNote(7004, set, WorksheetType.ExemplarGeneralization).Body);
        }

        [Fact]
        public void The_program_checklist_shows_five_appointment_columns_that_the_arrow_moves()
        {
            OpenStartedAppointment();
            string shown = Run("tap Program Checklist");
            Assert.Contains("tv_lessionTitle_checklist TextView \"Lesson: Receptive Identification\"", shown);
            Assert.Contains("tv_lessionTitle_checklist TextView \"Lesson: Social Play\"", shown);
            // Today's header holds the date, a literal backslash-n and an In-progress mark; the
            // pattern escapes the backslash so that it matches those two characters.
            Assert.Matches("tv_date_one TextView \"" + DateTime.Today.ToString("M/d/yyyy") + "\\\\n.*\\(In-progress\\)\"", shown);
            // The session of 28 days ago, from 9:00 to 9:30, must also have a header.
            Assert.Contains("tv_date_one TextView \"" + DateTime.Today.AddDays(-28).ToString("M/d/yyyy") + "\\n9:00 AM - 9:30 AM\"", shown);
            // Column 1 (today) shows what the other tests record.
            Assert.Equal(new[] { 3 }, Ticks(shown, "Touch colors").Where(column => column > 1));
            Assert.Equal(new[] { 4, 5 }, Ticks(shown, "Point to animals").Where(column => column > 1));

            // One tap on the arrow shifts the columns, and the arrow then shows scroll_right.
            shown = Run("tap iv_scroll_right");
            Assert.Contains("iv_scroll_right ImageView [scroll_right]", shown);
            Assert.Equal(new[] { 1 }, Ticks(shown, "Touch colors"));
            Assert.Equal(new[] { 2, 3, 4, 5 }, Ticks(shown, "Point to animals"));

            // A second tap gives back the first view: the same ticks beyond column 1 as before,
            // with the arrow showing scroll_right_enable.
            shown = Run("tap iv_scroll_right");
            Assert.Contains("iv_scroll_right ImageView [scroll_right_enable]", shown);
            Assert.Equal(new[] { 3 }, Ticks(shown, "Touch colors").Where(column => column > 1));
        }
    }
}
