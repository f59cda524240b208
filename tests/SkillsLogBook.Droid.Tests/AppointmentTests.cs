/*
 * Drives the Android app through a device helper that takes text commands and prints the current
 * screen. The tests check the appointment screens and what the app posts to the service's store in
 * the background. The constructor launches the app and signs in, so each test starts on the home
 * screen. Run issues commands that must print nothing and then returns the screen dump; Posted
 * polls the store under its lock, because the app's posts arrive asynchronously.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using AndroidDevice;
using CARD.Skillsbook.Model;
using CARD.Tests;
using Xunit;

namespace SkillsLogBook.Droid.Tests
{
    /// <summary>
    /// An appointment's screens through the phone, as alex.rivera (therapist 101): today Mia Lopez
    /// (7004, safety note 3301, clinic note 4001) and Noah Patel (7005), tomorrow Mia Lopez (7006);
    /// Mia's appointment of 3 days ago (7001) lacks the therapist's signature.
    /// </summary>
    public class AppointmentTests : IClassFixture<PhoneFixture>
    {
        readonly Device device;
        readonly CardService.Store store;

        public AppointmentTests(PhoneFixture phone)
        {
            device = phone.Device;
            store = phone.Store;
            device.Launch();
            Run("type usernameTextField alex.rivera", "type passwordTextField rivera101", "tap Sign in");
            // The home screen must be showing before any test begins.
            Assert.Contains("== HomeAct", device.Execute("show"));
        }

        /// <summary>
        /// Runs the commands, each of which must print nothing, and returns what "show" prints.
        /// </summary>
        string Run(params string[] commands)
        {
            // A command that prints anything counts as an error and fails the test at that
            // command.
            foreach (string command in commands)
                Assert.Equal("", device.Execute(command));
            return device.Execute("show");
        }

        /// <summary>
        /// Waits up to 15 seconds for the store to show what the app posts in the background.
        /// </summary>
        void Posted(Func<bool> check)
        {
            // 150 attempts 100 ms apart give the 15-second limit.
            for (int i = 0; i < 150; i++)
            {
                // The check runs under the store's lock, so it sees a consistent state while posts
                // may still be writing.
                lock (store)
                    if (check())
                        return;
                Thread.Sleep(100);
            }
            // A last check after the wait lets a failure be reported through the assertion
            // message.
            lock (store)
                Assert.True(check(), "not posted to the stand-in");
        }

        [Fact]
        public void Starting_and_stopping_an_appointment_completes_it_with_its_note_and_signature()
        {
            string shown = Run("tap Noah Patel");
            Assert.Contains("== FragmentMaster", shown);
            // The screen dump lists each view by ID, type and quoted text, which these Contains
            // checks match against.
            Assert.Contains("appointmentStatusLabel TextView \"Scheduled\"", shown);

            shown = Run("tap Start Appointment");
            Assert.Contains("appointmentStatusLabel TextView \"In Progress\"", shown);

            shown = Run("tap Stop Appointment");
            Assert.Contains("\"Would you like to stop this appointment?\"", shown);
            // Confirming the stop opens the session-note form, where the note text is typed.
            shown = Run("tap Yes", "type txtsessionnote Matched colours with little prompting.");
            Assert.Contains("txtSesssionTherapist TextView \"Therapist Name : Alex Rivera\"", shown);
            // Saving the note leads to the signature pad; signing and submitting completes the
            // appointment.
            shown = Run("tap btnSaveStartAppointment", "sign signaturePadView", "tap btn_submit");

            // There is no closing quote in the pattern, so the label may carry more text after
            // "Completed".
            Assert.Matches("appointmentStatusLabel TextView \"Completed", shown);
            Assert.DoesNotContain("btnStartAppointment", shown);
            // The service's state can lag behind the screen, so it is polled for both the
            // completed state and the therapist signature.
            Posted(() => store.Appointment(7005).State == AppointmentState.Completed && store.Appointment(7005).IsTherapistSignatureCaptured);
            Posted(() => store.Data.Notes.Any(n => n.AppointmentID == 7005 && n.NoteType == NoteTypes.Session && n.Body == "Matched colours with little prompting."));
            lock (store)
            {
                var signature = store.Signatures.Single(s => s.AppointmentID == 7005);
                Assert.Equal(SignatureType.Therapist, signature.SignatureType);
                // The posted signature must carry vector data, not an empty value.
                Assert.False(string.IsNullOrEmpty(signature.SignatureVectorJson));
            }
        }

        [Fact]
        public void A_safety_note_marked_read_shows_read()
        {
            string shown = Run("tap Mia Lopez");
            Assert.Contains("txtSafetynote TextView \"Dana " + DateTime.Today.AddDays(-60).ToShortDateString() + " - Peanut allergy: no food rewards with nuts.\"", shown);
            // Only the background drawable tells an unread note from a read one; tapping Seen
            // switches it.
            Assert.Contains("btnSeen Button \"Seen\" (background unreadnote_btn_selector)", shown);

            shown = Run("tap btnSeen");

            Assert.Contains("btnSeen Button \"Seen\" (background readnotes_btn_selector)", shown);
            // The read receipt must reach the store with the note's ID, the therapist's ID and the
            // safety type.
            Posted(() => store.NoteReads.Any(r => r.NoteID == 3301 && r.HREmployeeID == 101 && r.NoteTypeID == NoteTypes.Safety));
        }

        [Fact]
        public void The_notes_tab_lists_the_clients_notes_and_opens_a_clinic_note()
        {
            string shown = Run("tap Mia Lopez", "tap Notes");
            Assert.Contains("titleLabel TextView \"D.H: New program\"", shown);
            Assert.Contains("titleLabel TextView \"B.C: Schedule change\"", shown);
            Assert.Contains("subTitleLabel TextView \"Mother asks to keep Thursday sessions at 9:00.\"", shown);

            shown = Run("tap Clinic");
            Assert.Contains("titleLabel TextView \"D.H: ABA\"", shown);
            shown = Run("tap titleLabel");

            // The clinic note is shown from a local HTML file whose path appears in the screen
            // dump, so the test reads that file to check its content.
            string page = File.ReadAllText(Regex.Match(shown, @"webViewClinicNotes WebView page (\S+\.html)").Groups[1].Value);
            Assert.Contains("Clinic Notes Created By:</b> Dana Hill", page);
            Assert.Contains("Dana Hill, Alex Rivera, Maria Lopez", page);
        }

        [Fact]
        public void The_client_list_opens_the_clients_missed_signatures()
        {
            string shown = Run("tap textitem#1");

            Assert.Contains("== PatientMissedSignatureAct", shown);
            Assert.Contains("txtPatientName TextView \"Mia Lopez\"", shown);
            // Only the appointment from 3 days ago is listed, with its times; nothing dated 2 days
            // ago appears.
            Assert.Contains("txtDatefrmto TextView \"" + string.Format("{0:M/dd/yyyy} 9:02 AM - 11:00 AM", DateTime.Today.AddDays(-3)) + "\"", shown);
            Assert.DoesNotContain(string.Format("{0:M/dd/yyyy}", DateTime.Today.AddDays(-2)), shown);

            // Tapping the listed appointment opens its detail screen, which shows it as completed.
            shown = Run("tap txtName");
            Assert.Contains("== FragmentMaster", shown);
            Assert.Contains("appointmentStatusLabel TextView \"Completed\"", shown);
        }

        [Fact]
        public void An_appointment_created_on_the_chosen_day_is_listed_on_the_home_screen_and_in_the_stand_in()
        {
            DateTime day = DateTime.Today.AddDays(4);
            // The home screen opens on a day four days ahead, which has no client rows yet.
            string shown = Run("link " + StartTests.DayLink(day));
            Assert.DoesNotContain("txtName TextView", shown);

            shown = Run("tap Create Appointment");
            Assert.Contains("== CreateAppointmentAct", shown);
            Assert.Contains("lbldate TextView \"" + day.ToLongDateString() + "\"", shown);
            shown = Run("tap Noah Patel");
            Assert.Contains("== dialog \"Create Appointment?\"", shown);
            shown = Run("tap OK");

            Assert.Contains("== HomeAct", shown);
            Assert.Contains("lbldate TextView \"" + day.ToLongDateString() + "\"", shown);
            // The new appointment must be the first row on the home screen for that day.
            Assert.Matches("row 1:\\s*imgStatus ImageView \\S+\\s*txtName TextView \"Noah Patel\"", shown);
            lock (store)
                Assert.Single(store.Data.Appointments, a => a.PatientID == 502 && a.TherapistID == 101 && a.ScheduledStartTime.Date == day);
        }

        [Fact]
        public void Starting_an_appointment_of_another_day_is_refused()
        {
            // Tomorrow's appointment is opened through the day link, and starting it must be
            // refused.
            string shown = Run("link " + StartTests.DayLink(DateTime.Today.AddDays(1)), "tap Mia Lopez", "tap Start Appointment");

            Assert.Contains("\"This appointment cannot be started today.\"", shown);
            Assert.Contains("appointmentStatusLabel TextView \"Scheduled\"", shown);
            // Dismissing the message leaves no dialog open.
            Assert.DoesNotContain("== dialog", Run("tap OK"));
            lock (store)
                Assert.Equal(AppointmentState.Scheduled, store.Appointment(7006).State);
        }
    }
}
