/*
 * Drives the app on a phone device through text commands and checks its screen dumps against what
 * the app stores locally for appointment 7004 and, in one test, against what the service host
 * receives. SheetTests launches the app and signs in whenever a test object is built, so every
 * test starts signed in. Its Run helper fails on any command that prints output and returns the
 * screen from "show", which tests match with substring and regex assertions. Each test first calls
 * OpenStartedAppointment. Tests then use LastSet to find the set they have just recorded.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using AndroidDevice;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using CARD.Tests;
using Xunit;

namespace SkillsLogBook.Droid.Tests
{
    /// <summary>
    /// The data sheets of alex.rivera's appointment with Mia Lopez today (7004), started through
    /// its Appointment tab: DTT lesson "Receptive Identification" (activity 701 "Touch colors",
    /// exemplars Red 811 and Blue 812), NET activities 701, 703 "Take turns in a game" and 704,
    /// NET exemplars Dog 801, Cat 802 and Horse 803 of activity 702 "Point to animals".
    /// </summary>
    public abstract class SheetTests
    {
        /// <summary>
        /// Comes from the class fixture, so all tests of one class drive the same device and share
        /// the app's stored state.
        /// </summary>
        protected readonly Device device;
        /// <summary>
        /// The service host's data; tests lock it before reading or adding to it, since the service
        /// may use it at the same time.
        /// </summary>
        protected readonly CardService.Store store;

        protected SheetTests(PhoneFixture phone)
        {
            device = phone.Device;
            store = phone.Store;
            // xUnit builds a new test-class object per test, so each test gets a fresh launch
            // followed by the sign-in commands below.
            device.Launch();
            Run("type usernameTextField alex.rivera", "type passwordTextField rivera101", "tap Sign in");
        }

        /// <summary>
        /// Runs the commands, each of which must print nothing, and returns what "show" prints.
        /// </summary>
        protected string Run(params string[] commands)
        {
            // Any printed text means the command failed, for example a tap that nothing took, so
            // the test fails at that command rather than at a later assertion.
            foreach (string command in commands)
                Assert.Equal("", device.Execute(command));
            return device.Execute("show");
        }

        /// <summary>
        /// Opens Mia Lopez's appointment, started (the start makes the tabs anew, with its lessons).
        /// </summary>
        protected string OpenStartedAppointment()
        {
            // An appointment that is already started no longer offers Start Appointment, so a
            // later test in the same fixture skips the start and reuses the started appointment.
            if (Run("tap Mia Lopez").Contains("\"Start Appointment\""))
                Assert.Contains("\"In Progress\"", Run("tap Start Appointment"));
            return device.Execute("show");
        }

        /// <summary>
        /// Keeps the stored trials of appointment 7004 that have one worksheet type and returns
        /// their highest set number; Max throws on an empty sequence, so call this only after a
        /// trial of that type exists.
        /// </summary>
        protected static int LastSet(WorksheetType worksheetType)
        {
            return SkillsbookRepository.GetAppointmentTrials(7004).Where(t => t.WorksheetType == worksheetType).Max(t => t.SetNumber);
        }
    }

    public class DataSheetTests : SheetTests, IClassFixture<PhoneFixture>
    {
        public DataSheetTests(PhoneFixture phone) : base(phone)
        {
        }

        [Fact]
        public void Dtt_trials_are_recorded_on_the_chosen_lesson_and_activity_and_one_is_undone()
        {
            OpenStartedAppointment();
            string shown = Run("tap DTT", "tap Receptive Identification");
            Assert.Contains("textitem TextView \"Touch colors\"", shown);

            // Tapping the second exemplar header should make Blue the target and Red the
            // distractor, as the two regexes check.
            shown = Run("tap Touch colors", "tap exemplarhead#2");
            Assert.Contains("txtsdheader TextView \"Touch colors\"", shown);
            Assert.Matches("exemplarhead TextView \"Distractor\"\\s*exemplardefn TextView \"Red\"", shown);
            Assert.Matches("exemplarhead TextView \"Target\"\\s*exemplardefn TextView \"Blue\"", shown);

            // A correct and an incorrect trial on row 2 bring the counter to Trial 2. Undo removes
            // the incorrect one, and stopping the set puts the counter back to Trial 1 and the
            // button back to Start Set.
            shown = Run("tap btn_startstop", "tap teachCorrect#2", "tap teachIncorrect#2");
            Assert.Contains("lblTrialNumber TextView \"Trial 2\"", shown);
            shown = Run("tap btn_undo", "tap btn_startstop");
            Assert.Contains("lblTrialNumber TextView \"Trial 1\"", shown);
            Assert.Contains("btn_startstop Button \"Start Set\"", shown);

            // The newest DTT set must hold exactly one trial: the correct one on Blue (812) as a
            // target mass trial. This shows the undone trial was not stored.
            var trial = Assert.Single(SkillsbookRepository.GetAppointmentTrials(7004), t => t.WorksheetType == WorksheetType.Dtt && t.SetNumber == LastSet(WorksheetType.Dtt));
            Assert.Equal((812, DiscreteTrialResponseType.Correct, ExemplarUsageType.Target, DiscreteTrialType.MassTrial), (trial.ExemplarID, trial.Response, trial.UsageType, trial.TrialType));
            // The locally kept DTT selection must list only Blue as its target.
            Assert.Equal(new[] { 812 }, LessonClientManager.GetDttSelectionForAppointmentLocally(7004).TargetExemplarIDs);
            // Reopened, the appointment restores the worksheet and keeps its lesson ticked.
            shown = Run("back", "tap Mia Lopez", "tap DTT");
            Assert.Contains("txtsdheader TextView \"Touch colors\"", shown);
            Assert.Matches("\\[ic_correct\\]\\s*textitem TextView \"Receptive Identification\"", shown);
            // Change Activity leaves the worksheet, so its header must disappear.
            Assert.DoesNotContain("txtsdheader", Run("tap Change Activity"));
        }

        [Fact]
        public void A_net_exemplar_trial_is_recorded_and_an_existing_exemplar_is_added()
        {
            OpenStartedAppointment();
            // The generalisation sheet keeps its exemplars' order as the appointment's NET exemplars.
            string shown = Run("tap NET Exemplar");
            // Dog may already be ticked by an earlier test in this fixture, so it is tapped only
            // when its tick is missing.
            if (!Regex.IsMatch(shown, "\\[ic_correct\\]\\s*textitem TextView \"Point to animals: Dog\""))
                Run("tap Point to animals: Dog");
            shown = Run("tap Open Data Sheet");
            // Row numbers on the sheet start at 1, so Dog's position in the list of names plus one
            // gives the #n suffix. For names Dog and Cat, dog is 1.
            var names = Regex.Matches(shown, "exemplardefn TextView \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToList();
            int dog = names.IndexOf("Dog") + 1;
            Assert.Matches("exemplarhead TextView \"Point to animals\"\\s*exemplardefn TextView \"Dog\"", shown);

            shown = Run("tap btn_startstop", "tap teachCorrect#" + dog, "tap btn_startstop");
            // Cuts Dog's row out of the dump, from its name to the next exemplarup or the end, so
            // the count checked belongs to Dog and to no other row.
            Assert.Contains("correctcount TextView \"1\"", Regex.Match(shown, "exemplardefn TextView \"Dog\"(.*?)(exemplarup|$)", RegexOptions.Singleline).Groups[1].Value);
            var trial = Assert.Single(SkillsbookRepository.GetAppointmentTrials(7004), t => t.WorksheetType == WorksheetType.NetExemplar && t.SetNumber == LastSet(WorksheetType.NetExemplar));
            // The stored trial ties the exemplar to its activity: Dog 801 under activity 702.
            Assert.Equal((801, 702, DiscreteTrialResponseType.Correct), (trial.ExemplarID, trial.SDID, trial.Response));

            // The template sheet's add button opens a dialog of existing exemplars. Choosing Cat
            // closes it, adds Cat under Point to animals and saves Cat (802) as a
            // NetExemplarTemplate selection.
            shown = Run("tap Change Activity", "tap Open Template Sheet", "tap Add New Exemplars");
            Assert.Contains("== dialog \"Add Existing Exemplar\"", shown);
            shown = Run("tap Cat");
            Assert.DoesNotContain("== dialog", shown);
            Assert.Matches("exemplarhead TextView \"Point to animals\"\\s*exemplardefn TextView \"Cat\"", shown);
            Assert.Contains(802, LessonClientManager.GetSelectedItemsForAppointmentLocally(7004, SelectionType.NetExemplarTemplate).Select(i => i.ItemID));
            // The back arrow leaves the template sheet, so no exemplar rows may remain.
            Assert.DoesNotContain("exemplardefn", Run("tap iv_back_arrow"));
        }
    }

    public class NetActivitySheetTests : SheetTests, IClassFixture<PhoneFixture>
    {
        public NetActivitySheetTests(PhoneFixture phone) : base(phone)
        {
        }

        [Fact]
        public void A_net_activity_set_is_stored_shown_in_the_history_and_posted_when_the_appointment_completes()
        {
            OpenStartedAppointment();
            // Two activities are chosen; Take turns in a game must show as the second, under the
            // lesson Social Play.
            string shown = Run("tap NET Activity", "tap Receptive Identification: Touch colors", "tap Social Play: Take turns in a game", "tap Open Data Sheet");
            Assert.Matches("sdheads TextView \"Activity 2\"\\s*lessonName TextView \"Social Play\"", shown);

            // A trial recorded before a set is started brings up a message instead; OK dismisses
            // it.
            shown = Run("tap btnCorrects#1");
            Assert.Contains("\"Start a set before recording trials.\"", shown);
            // Row 1 (701) gets a correct trial. Row 2 (703) gets an incorrect trial after Model is
            // chosen, then a correct one. The stored set must match that order, with prompt IDs 0,
            // 5 and 0.
            shown = Run("tap OK", "tap btn_startstop", "tap btnCorrects#1", "tap Model 0", "tap btnIncorrects#2", "tap btnCorrects#2", "tap btn_startstop");
            Assert.Contains("lblTrialNumber TextView \"Trial 3\"", shown);
            int set = LastSet(WorksheetType.NetSD);
            var trials = SkillsbookRepository.GetAppointmentTrials(7004).Where(t => t.WorksheetType == WorksheetType.NetSD && t.SetNumber == set).ToList();
            Assert.Equal(new[] { (701, DiscreteTrialResponseType.Correct, 0), (703, DiscreteTrialResponseType.Incorrect, 5), (703, DiscreteTrialResponseType.Correct, 0) },
                         trials.Select(t => (t.SDID, t.Response, t.CARDPromptID)));

            shown = Run("tap btnpopups#2");
            // Row 2's history popup shows a local HTML page; its path is taken from the dump and
            // the file is read directly.
            string page = File.ReadAllText(Regex.Match(shown, @"webviewforlogsheetnetactivity WebView page (\S+\.html)").Groups[1].Value);
            // The set's row must show the first trial's creation time in the short "g" format. The
            // time is escaped because a formatted date can hold characters such as dots that regex
            // treats specially.
            Assert.Matches(">Set " + set + "</td>\\s*<td width=\"20%\">" + Regex.Escape(trials[0].DateCreated.ToString("g")), page);
            // Row 2 scores 50% because one of its two trials is correct.
            Assert.Matches("<td>Social Play</td>\\s*<td colspan=\"3\">Take turns in a game</td>\\s*<td>50%</td>", page);
            Assert.DoesNotContain("Greets peers", page);

            // Stopping the appointment, writing a session note, signing and submitting complete
            // the appointment, which sends its trials to the service.
            Run("back", "tap Appointment", "tap Stop Appointment", "tap Yes", "type txtsessionnote Took turns in a game", "tap btnSaveStartAppointment", "sign signaturePadView", "tap btn_submit");
            // Only activity and response are compared. The service's SDID is nullable, so a null
            // is compared as 0.
            var expected = trials.Select(t => (t.SDID, t.Response)).ToList();
            // Posting may finish after the submit returns. The store is polled every 100 ms for up
            // to about 15 seconds (150 × 100 ms), and the test passes as soon as the posted set
            // matches in trial order.
            for (int i = 0; i < 150; i++)
            {
                // Locked because the service may be writing its data while it is read.
                lock (store)
                    if (store.Data.Trials.Where(t => t.AppointmentID == 7004 && t.WorksheetType == WorksheetType.NetSD && t.SetNumber == set).OrderBy(t => t.TrialNumber).Select(t => (t.SDID ?? 0, t.Response)).SequenceEqual(expected))
                        return;
                Thread.Sleep(100);
            }
            Assert.Fail("the set was not posted to the stand-in");
        }
    }
}
