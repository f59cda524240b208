/*
 * Holds the shared fixture, which starts the service host and a phone device pointed at its URL,
 * and tests of sign-in and of the home screen's month calendar. PhoneFixture lives as long as one
 * test class. StartTests launches the app before each test but signs in on its own, so it can also
 * try a wrong or empty password. The calendar is an HTML page whose path the screen dump prints.
 * DayLink builds a day cell's link target, which Marked uses to find that cell's image and the
 * tests pass to the device's link command.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using AndroidDevice;
using CARD.Tests;
using Xunit;

namespace SkillsLogBook.Droid.Tests
{
    /// <summary>
    /// The service stand-in and the phone with the app, shared by the tests; the phone's files
    /// folder is a new temporary one.
    /// </summary>
    public sealed class PhoneFixture : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so the service is started before
        /// the device that needs its URL.
        /// </summary>
        readonly ServiceHost service = ServiceHost.Start();

        public PhoneFixture()
        {
            // A new GUID per fixture gives each test class its own files folder.
            string folder = Path.Combine(Path.GetTempPath(), "skillslogbook-phone-" + Guid.NewGuid().ToString("N"));
            Device = new Device(Path.Combine(folder, "files"), service.Url);
        }

        public Device Device { get; }

        public CardService.Store Store
        {
            get { return service.Store; }
        }

        public void Dispose()
        {
            // Stops the service host when the test class is done.
            service.Dispose();
        }
    }

    /// <summary>
    /// The start through the phone: each test launches the app, which opens the sign-in screen.
    /// alex.rivera (therapist 101 of the stand-in's data) has appointments from 3 days ago to 3
    /// days ahead and 5 days ahead: Mia Lopez and Noah Patel today, Mia Lopez tomorrow.
    /// </summary>
    public class StartTests : IClassFixture<PhoneFixture>
    {
        readonly Device device;
        readonly CardService.Store store;

        public StartTests(PhoneFixture phone)
        {
            device = phone.Device;
            store = phone.Store;
            device.Launch();
        }

        string SignIn(string username, string password)
        {
            // The launch must have left the sign-in screen showing. Each step must then print
            // nothing, and the screen after Sign in is returned.
            Assert.Contains("== LoginAct", device.Execute("show"));
            Assert.Equal("", device.Execute("type usernameTextField " + username));
            Assert.Equal("", device.Execute("type passwordTextField " + password));
            Assert.Equal("", device.Execute("tap Sign in"));
            return device.Execute("show");
        }

        static string Page(string shown)
        {
            // Takes the first .html path printed after "page " in the dump and reads that file.
            return File.ReadAllText(Regex.Match(shown, @"page (\S+\.html)").Groups[1].Value);
        }

        internal static string DayLink(DateTime day)
        {
            // The 5th of March gives td-5/March/ followed by the year; the month name follows the
            // current culture.
            return "td-" + day.Day + "/" + day.ToString("MMMM") + "/" + day.Year;
        }

        /// <summary>
        /// Whether the page's cell of that day shows the appointment mark.
        /// </summary>
        static bool Marked(string html, DateTime day)
        {
            // Singleline lets the lazy match cross lines, from the day's link to the first image
            // after it, which is taken as that cell's image.
            var cell = Regex.Match(html, "href=\"" + DayLink(day) + "\">.*?<img src=\"([^\"]*)\"", RegexOptions.Singleline);
            Assert.True(cell.Success, "no cell for " + DayLink(day));
            // Only the calendar_appointment.png image counts as an appointment mark.
            return cell.Groups[1].Value == "calendar_appointment.png";
        }

        [Fact]
        public void Signing_in_shows_the_month_with_the_appointment_days_and_todays_appointments()
        {
            string home = SignIn("alex.rivera", "rivera101");

            Assert.Contains("== HomeAct", home);
            string html = Page(home);
            Assert.Contains(DateTime.Today.ToString("MMMM yyyy"), html);
            // Today's cell must sit inside an element of class active.
            Assert.Matches("class=\"active\">\\s*<a href=\"" + DayLink(DateTime.Today) + "\">", html);
            Assert.True(Marked(html, DateTime.Today));
            Assert.True(Marked(html, DateTime.Today.AddDays(1)));
            // The day four days ahead has no appointment, so its cell must not be marked.
            Assert.False(Marked(html, DateTime.Today.AddDays(4)));
            Assert.Contains("lbldate TextView \"" + DateTime.Today.ToLongDateString() + "\"", home);
            Assert.Matches("row 1:\\s*imgStatus ImageView \\S+\\s*txtName TextView \"Mia Lopez\"", home);
            Assert.Matches("row 2:\\s*imgStatus ImageView \\S+\\s*txtName TextView \"Noah Patel\"", home);
        }

        [Fact]
        public void The_prev_and_next_links_change_the_month()
        {
            // Starts from the first of the current month, so adding months always lands on day 1.
            DateTime month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // An appointment on the 2nd of the month after next, the second of the next month's
            // days that the next month's page shows.
            DateTime second = month.AddMonths(2).AddDays(1).AddHours(9);
            // The appointment is added to the service data, under lock, before signing in.
            lock (store)
                store.Data.Appointments.Add(new CARD.Skillsbook.Model.Appointment { AppointmentID = store.NewID(), PatientID = 501, TherapistID = 101, AppointmentTypeHasPatient = true, ScheduledStartTime = second, ScheduledEndTime = second.AddHours(1), State = CARD.Skillsbook.Model.AppointmentState.Scheduled });
            string html = Page(SignIn("alex.rivera", "rivera101"));

            // The prev link goes back one month. Two next links then move the view to the month
            // after the current one, where the added appointment's day must be marked.
            Assert.Equal("", device.Execute("link " + Regex.Match(html, "href=\"(prev-[^\"]*)\"").Groups[1].Value));
            html = Page(device.Execute("show"));
            Assert.Contains(month.AddMonths(-1).ToString("MMMM yyyy"), html);

            Assert.Equal("", device.Execute("link " + Regex.Match(html, "href=\"(next-[^\"]*)\"").Groups[1].Value));
            html = Page(device.Execute("show"));
            Assert.Equal("", device.Execute("link " + Regex.Match(html, "href=\"(next-[^\"]*)\"").Groups[1].Value));
            html = Page(device.Execute("show"));
            Assert.Contains(month.AddMonths(1).ToString("MMMM yyyy"), html);
            Assert.True(Marked(html, second.Date));
        }

        [Fact]
        public void A_day_link_lists_that_days_appointments()
        {
            SignIn("alex.rivera", "rivera101");
            DateTime tomorrow = DateTime.Today.AddDays(1);

            // Following a day link switches the date label, the appointment list and the active
            // calendar cell to that day.
            Assert.Equal("", device.Execute("link " + DayLink(tomorrow)));
            string home = device.Execute("show");

            Assert.Contains("lbldate TextView \"" + tomorrow.ToLongDateString() + "\"", home);
            // The time range in the list writes the day with two digits (M/dd/yyyy).
            Assert.Matches("txtName TextView \"Mia Lopez\"\\s*txtStatus TextView \"Scheduled\"\\s*txtDatefrmto TextView \"" + tomorrow.ToString("M/dd/yyyy") + " 9:00 AM - 11:00 AM\"", home);
            Assert.DoesNotContain("txtName TextView \"Noah Patel\"", home);
            Assert.Matches("class=\"active\">\\s*<a href=\"" + DayLink(tomorrow) + "\">", Page(home));
        }

        [Fact]
        public void A_wrong_password_shows_the_failed_status()
        {
            // A refused sign-in stays on the sign-in screen and shows the reason it failed.
            string shown = SignIn("alex.rivera", "wrong");

            Assert.Contains("== LoginAct", shown);
            Assert.Contains("txtStatus TextView \"Sign in failed: InvalidPassword\"", shown);
        }

        [Fact]
        public void An_empty_password_is_refused_as_a_wrong_one()
        {
            // An empty password gets the same InvalidPassword status as a wrong one.
            string shown = SignIn("alex.rivera", "");

            Assert.Contains("txtStatus TextView \"Sign in failed: InvalidPassword\"", shown);
        }
    }
}
