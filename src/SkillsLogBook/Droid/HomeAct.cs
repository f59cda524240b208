/*
 * Runs the home screen. OnCreate finds the views, wires the web view, the appointments list and
 * the Create Appointment button, then draws today's calendar and starts loading the clients.
 * loadHtmlCalender is the one path that changes the chosen day: it records selectedDate, renders
 * the month page into the web view and refills the list that the appointments adaptor reads in
 * place. OnResume redraws that day when the booking flag is set. The button and the client list
 * both use selectedDate, so they act on the day last drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Webkit;
using Android.Widget;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.Adaptors;
using SkillsLogBook.Droid.UI.Appointment;
using SkillsLogBook.Droid.UI.Helpers;
using SkillsLogBook.Droid.UI.Worksheet;

namespace SkillsLogBook.Droid
{
    /// <summary>
    /// The home screen: the month calendar (the calender page; its links come back through
    /// RazorWebViewClient to loadHtmlCalender), the chosen day's appointments, and the clients
    /// (a tap shows a client's missed signatures; Create Appointment books one on the chosen day).
    /// </summary>
    [Activity(Label = "SkillsLogBook")]
    public class HomeAct : Activity
    {
        WebView webView;
        TextView lbldate;
        RecyclerView appointmentsTable;
        /// <summary>
        /// The same list object is held by appointmentsAdaptor; loadHtmlCalender clears and refills
        /// it and then notifies the adaptor, and being readonly it is never replaced.
        /// </summary>
        readonly List<CARDAppointment> appointments = new List<CARDAppointment>();
        PatientMissedSignatureListAdaptor appointmentsAdaptor;
        RecyclerView lstPatients;
        /// <summary>
        /// The day last passed to loadHtmlCalender; it starts as today.
        /// </summary>
        DateTime selectedDate = DateTime.Today;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.home);
            webView = FindViewById<WebView>(Resource.Id.webView);
            lbldate = FindViewById<TextView>(Resource.Id.lbldate);
            appointmentsTable = FindViewById<RecyclerView>(Resource.Id.appointmentsTable);
            webView.SetWebViewClient(new RazorWebViewClient(this, this));
            appointmentsTable.SetLayoutManager(new LinearLayoutManager(this));
            appointmentsAdaptor = new PatientMissedSignatureListAdaptor(this, appointments, AppointmentsTable_ItemClick);
            appointmentsTable.SetAdapter(appointmentsAdaptor);
            lstPatients = FindViewById<RecyclerView>(Resource.Id.lstPatients);
            lstPatients.SetLayoutManager(new LinearLayoutManager(this));
            FindViewById<Button>(Resource.Id.btnCreateAppointment).Click += BtnCreateAppointment_Click;
            // The direction argument is only written to the log by loadHtmlCalender.
            loadHtmlCalender(this, DateTime.Today, "", this);
            // Not awaited: as an async void method it returns at its first await, so OnCreate
            // finishes while the clients load, and a failure is only logged.
            LoadPatients();
        }

        /// <summary>
        /// Back from booking an appointment (the client list set IsAppointmentDone): the chosen
        /// day is listed again.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            var preferences = AppPreferences.getInstance(this);
            string key = Resources.GetString(Resource.String.IsAppointmentDone);
            // The default "0" covers a key that was never set, so only an explicit "1" reloads;
            // the flag is reset first, so each booking triggers a single redraw.
            if (preferences.getStringValue(key, "0") == "1")
            {
                preferences.setStringValue(key, "0");
                loadHtmlCalender(this, selectedDate, "", this);
            }
        }

        async void LoadPatients()
        {
            try
            {
                var patients = await PatientClientManager.GetPatientsAsync(false);
                // The client list receives selectedDate as it is when the clients arrive.
                lstPatients.SetAdapter(new lstPatientsRecyclerViewAdaptor(this, patients, "home", selectedDate));
            }
            catch (Exception ex)
            {
                Log.WriteLine("HomeAct LoadPatients", ex);
            }
        }

        void BtnCreateAppointment_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(CreateAppointmentAct));
            // The chosen day, not necessarily today, goes to the booking screen.
            intent.PutExtra(CreateAppointmentAct.DateExtra, selectedDate.ToString("yyyy-MM-dd"));
            StartActivity(intent);
        }

        /// <summary>
        /// Shows the month of date with date chosen, the days with appointments marked, and lists
        /// date's appointments. The page's links carry the date as "d MMMM yyyy" and the days as
        /// "d/MMMM/yyyy", text that Convert.ToDateTime reads back.
        /// </summary>
        public async void loadHtmlCalender(Activity context, DateTime date, string direction, HomeAct homeAct)
        {
            try
            {
                // Drops the time of day so that selectedDate and the day lookups work on whole
                // days.
                date = date.Date;
                selectedDate = date;
                DateTime first = new DateTime(date.Year, date.Month, 1);
                DateTime prev = first.AddMonths(-1);
                DateTime next = first.AddMonths(1);
                // Six weeks from the Sunday on or before the 1st, as the page lays them out.
                DateTime gridStart = first.AddDays(-(int)first.DayOfWeek);
                // 42 days make six weeks; for example, if the 1st is a Wednesday (DayOfWeek 3),
                // gridStart is three days earlier and the range runs 42 days from there.
                DateTime gridEnd = gridStart.AddDays(42);
                Log.WriteLine("HomeAct loadHtmlCalender {0:d} {1}", date, direction);
                // The stats query runs on a worker thread; the code after the await updates views,
                // which relies on resuming on the UI thread.
                var stats = await Task.Run(() => AppointmentClientManager.GetAppointmentDayStatsForRange(gridStart, gridEnd));
                // Only days with at least one appointment are marked, reduced to whole dates.
                var days = stats.Where(s => s.AppointmentCount > 0).Select(s => s.Date.Date).ToList();
                // lastmonthStartDate is the first day shown from the previous month: gridStart's
                // day, or one past that month's end when the 1st is a Sunday and no earlier days
                // are shown. For example, a 1st on a Tuesday after a 30-day month shows the 29th
                // and 30th. cdate, pdate and ndate split the marked days by month and keep only
                // the day numbers.
                var item = new CalenderItem
                {
                    calHeader = date.ToString("MMMM yyyy"),
                    dt = date.ToString("d MMMM yyyy"),
                    lastmonthStartDate = first.DayOfWeek == DayOfWeek.Sunday ? DateTime.DaysInMonth(prev.Year, prev.Month) + 1 : gridStart.Day,
                    lastmonthEndDate = DateTime.DaysInMonth(prev.Year, prev.Month),
                    PrevMonthyear = prev.ToString("MMMM") + "/" + prev.Year,
                    NextMonthyear = next.ToString("MMMM") + "/" + next.Year,
                    currentmonthEndDate = DateTime.DaysInMonth(date.Year, date.Month),
                    currentDay = date.Day,
                    year = date.Year,
                    month = date.ToString("MMMM"),
                    cdate = days.Where(d => d.Year == date.Year && d.Month == date.Month).Select(d => d.Day).ToList(),
                    pdate = days.Where(d => d.Year == prev.Year && d.Month == prev.Month).Select(d => d.Day).ToList(),
                    ndate = days.Where(d => d.Year == next.Year && d.Month == next.Month).Select(d => d.Day).ToList()
                };
                // The page is rendered to one string and loaded with the assets folder as its
                // base, so relative links in the page resolve there.
                var page = new calender { Model = item };
                webView.LoadDataWithBaseURL("file:///android_asset/", page.GenerateString(), "text/html", "UTF-8", null);

                // A second worker-thread query, for the chosen day's appointments, runs after the
                // page has been loaded.
                var dayAppointments = await Task.Run(() => AppointmentClientManager.GetAppointmentsForDay(date));
                lbldate.Text = date.ToLongDateString();
                appointments.Clear();
                // Sorted by scheduled start before the adaptor is told to redraw.
                appointments.AddRange(dayAppointments.OrderBy(a => a.ScheduledStartTime));
                appointmentsAdaptor.NotifyDataSetChanged();
            }
            catch (Exception ex)
            {
                // A failure is only logged; if it happens before the list is cleared, the previous
                // day's appointments stay shown.
                Log.WriteLine("HomeAct loadHtmlCalender", ex);
            }
        }

        void AppointmentsTable_ItemClick(CARDAppointment appointment)
        {
            Log.WriteLine("HomeAct appointment {0} chosen", appointment.AppointmentID);
            // Opens the appointment's screen, which reads this id from the Intent in OnCreate.
            var intent = new Intent(this, typeof(FragmentMaster));
            intent.PutExtra(FragmentMaster.AppointmentIDExtra, appointment.AppointmentID);
            StartActivity(intent);
        }
    }
}
