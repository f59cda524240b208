/*
 * Runs the appointment tab inside a FragmentMaster host. OnCreateView finds the views;
 * OnActivityCreated takes the appointment from the host, shows it and starts loading the safety
 * notes. Stopping goes through a chain of dialogs that are each given this fragment: the
 * confirmation, then the session note from stopAppointment, then stoppingAppointment, which may
 * open the signature dialog. The signing flag is the only state carried between those calls.
 * ShowAppointment redraws the labels after each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Helpers;

namespace SkillsLogBook.Droid.UI.Appointment
{
    /// <summary>
    /// The appointment tab: the client, times and state; Start, and Stop through the confirmation,
    /// the session note and the therapist's signature; the client's safety notes.
    /// </summary>
    public class AppointmentFrag : BaseFragment
    {
        /// <summary>
        /// Safety notes listed before "load more".
        /// </summary>
        const int SafetyNotesShown = 3;

        TextView txtPatientName;
        TextView scheduledTimeLabel;
        TextView ActualTimeLabel;
        TextView appointmentStatusLabel;
        Button btnStartAppointment;
        RecyclerView recyclerSafetynotes;
        CARDAppointment appointment;
        List<CARDPatientNote> safetyNotes = new List<CARDPatientNote>();

        /// <summary>
        /// Set while the signature dialog is open: its call back to stoppingAppointment completes
        /// the appointment.
        /// </summary>
        bool signing;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.appointment_frag, container, false);
            txtPatientName = view.FindViewById<TextView>(Resource.Id.txtPatientName);
            scheduledTimeLabel = view.FindViewById<TextView>(Resource.Id.scheduledTimeLabel);
            ActualTimeLabel = view.FindViewById<TextView>(Resource.Id.ActualTimeLabel);
            appointmentStatusLabel = view.FindViewById<TextView>(Resource.Id.appointmentStatusLabel);
            btnStartAppointment = view.FindViewById<Button>(Resource.Id.btnStartAppointment);
            recyclerSafetynotes = view.FindViewById<RecyclerView>(Resource.Id.recyclerSafetynotes);
            recyclerSafetynotes.SetLayoutManager(new LinearLayoutManager(Activity));
            btnStartAppointment.Click += BtnStartAppointment_Click;
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // The host activity must be a FragmentMaster; otherwise this cast throws.
            appointment = ((FragmentMaster)Activity).getCARDAppointment();
            ShowAppointment();
            // Not awaited, so the tab shows at once and the notes fill in when the request ends.
            LoadSafetyNotes();
        }

        void ShowAppointment()
        {
            txtPatientName.Text = appointment.PatientName;
            // M/dd gives the month without a leading zero and the day with one. The end part shows
            // only the time.
            scheduledTimeLabel.Text = string.Format("Scheduled: {0:M/dd/yyyy h:mm tt} - {1:h:mm tt}", appointment.ScheduledStartTime, appointment.ScheduledEndTime);
            // A scheduled appointment shows no actual time; an appointment in progress shows only
            // its start; every other state shows the start and the end.
            ActualTimeLabel.Text = appointment.State == CARDAppointmentState.Scheduled ? ""
                : appointment.State == CARDAppointmentState.InProgress ? string.Format("Started: {0:h:mm tt}", appointment.ActualStartTime)
                : string.Format("Actual: {0:h:mm tt} - {1:h:mm tt}", appointment.ActualStartTime, appointment.ActualEndTime);
            appointmentStatusLabel.Text = appointment.StateDescription;
            btnStartAppointment.Text = appointment.State == CARDAppointmentState.InProgress ? "Stop Appointment" : "Start Appointment";
            // Shown only while the appointment is scheduled or in progress, so an appointment in
            // any other state cannot be started again from here.
            btnStartAppointment.Visibility = appointment.State == CARDAppointmentState.Scheduled || appointment.State == CARDAppointmentState.InProgress ? ViewStates.Visible : ViewStates.Gone;
        }

        async void BtnStartAppointment_Click(object sender, EventArgs e)
        {
            // A running appointment is not stopped here; the tap only opens the confirmation
            // dialog, which is given this fragment.
            if (appointment.State == CARDAppointmentState.InProgress)
            {
                var confirmation = new TempDialogFrag().NewInstance(this);
                confirmation.Show(FragmentManager.BeginTransaction(), "TempDialogFrag");
                return;
            }
            if (!AppointmentClientManager.CanStartAppointment(appointment))
            {
                DialogManager.getInstance().positiveButtonDialog(Activity, "Warning", "This appointment cannot be started today.", true);
                return;
            }
            // Disabled while the start is awaited, so a second tap cannot start the appointment
            // twice.
            btnStartAppointment.Enabled = false;
            try
            {
                await AppointmentClientManager.StartAppointment(appointment);
            }
            catch (Exception ex)
            {
                Log.WriteLine("AppointmentFrag StartAppointment", ex, false);
                // After a failure the blocking message is dismissed here, and the code below still
                // runs so the button is enabled again.
                MessageManager.DismissBlockingMessage();
            }
            btnStartAppointment.Enabled = true;
            // Redrawn whether or not the start succeeded, so the labels show the appointment's
            // current state.
            ShowAppointment();
            ((FragmentMaster)Activity).ShowTabs();
        }

        /// <summary>
        /// The stop is confirmed: the session note comes next.
        /// </summary>
        public void stopAppointment()
        {
            var metrics = Activity.Resources.DisplayMetrics;
            // The dialog is sized from the screen's pixel height and width.
            new SessiondialogFrag(appointment, this, Activity, metrics.HeightPixels, metrics.WidthPixels);
        }

        /// <summary>
        /// Called when the session note closes (noteSaved: it was saved) and when the signature
        /// dialog closes. A saved note stops the appointment and asks for the signature, after
        /// which the appointment is completed; a cancelled note leaves it in progress.
        /// </summary>
        public void stoppingAppointment(bool noteSaved)
        {
            // This check comes first. When the signature dialog closes, this call completes the
            // appointment whatever noteSaved holds. Clearing the flag lets a later stop go through
            // the whole chain again.
            if (signing)
            {
                signing = false;
                AppointmentClientManager.CompleteAppointment(appointment, null, null);
            }
            else if (noteSaved)
            {
                // The appointment is stopped before any signature is asked for.
                AppointmentClientManager.StopAppointment(appointment);
                if (SettingsClientManager.AppSettings.ShowSignatureScreen)
                {
                    // Set before the dialog opens, so its call back lands in the branch above.
                    signing = true;
                    var metrics = Activity.Resources.DisplayMetrics;
                    new SessionSignatureDialog(appointment, this, null, Activity, metrics.HeightPixels, metrics.WidthPixels);
                }
                else
                {
                    AppointmentClientManager.CompleteAppointment(appointment, null, null);
                }
            }
            // Runs after every branch, including a cancelled note, so the labels match the
            // appointment.
            ShowAppointment();
        }

        /// <summary>
        /// The client's safety notes from the service (kept on the device), else those kept.
        /// </summary>
        async void LoadSafetyNotes()
        {
            int patientID = appointment.PatientID;
            try
            {
                var safety = await PatientNotesClientManager.GetSafetyNotesForPatientAsync(new List<int> { patientID });
                if (safety != null && safety.Notes != null)
                {
                    var notes = ClientModelConverters.ToCARDPatientNotes(safety.Notes, LoginClientManager.UserType, NoteTypes.Safety);
                    // Keeps the fetched notes on the device so they can still be shown when the
                    // service cannot be reached.
                    SkillsbookRepository.UpdatePatientNotes(new List<int> { patientID }, notes, DateTime.MinValue, NoteTypes.Safety);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("AppointmentFrag LoadSafetyNotes", ex, false);
            }
            // Read from the device in every case, so a failed request still shows the notes kept
            // earlier.
            safetyNotes = PatientNotesClientManager.GetSafetyNotes(patientID);
            // The fragment's view may be gone by the time the await finishes, so the notes are
            // drawn only while it exists.
            if (View != null)
                ShowSafetyNotes(false);
        }

        void ShowSafetyNotes(bool all)
        {
            // With 5 notes and all false, Take keeps the first 3, and since 3 < 5 the adaptor is
            // told to offer "load more". With 2 notes, 2 < 2 is false and no offer is made.
            var shown = all ? safetyNotes : safetyNotes.Take(SafetyNotesShown).ToList();
            // The "load more" callback rebuilds the adaptor with every note. shown.Count then
            // equals the total, so the offer goes away.
            recyclerSafetynotes.SetAdapter(new SafetyNotesAdaptor(shown, Activity, shown.Count < safetyNotes.Count, () => ShowSafetyNotes(true)));
        }
    }
}
