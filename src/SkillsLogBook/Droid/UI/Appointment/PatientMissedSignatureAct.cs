/*
 * Lists one client's appointments that still lack the therapist's signature and opens a tapped one
 * in FragmentMaster by its appointment ID. OnCreate binds an empty list to the adapter before
 * anything is fetched. It then awaits the missed-signature query and adds the results into that
 * same list. Only after that does it show or hide the no-data label and tell the adapter to
 * redraw.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Adaptors;

namespace SkillsLogBook.Droid.UI.Appointment
{
    /// <summary>
    /// A client's appointments that lack the therapist's signature (the client comes in the
    /// Intent, as the client list puts it); a tap opens the appointment.
    /// </summary>
    [Activity(Label = "Missed Signatures")]
    public class PatientMissedSignatureAct : Activity
    {
        /// <summary>
        /// The adapter holds this very list, so rows appear by adding to it and notifying;
        /// assigning a new list would leave the adapter showing the old one.
        /// </summary>
        readonly List<CARDAppointment> appointments = new List<CARDAppointment>();
        PatientMissedSignatureListAdaptor appointmentsAdaptor;
        TextView tv_no_data_available;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.patient_missed_signature);
            FindViewById<TextView>(Resource.Id.txtPatientName).Text = Intent.GetStringExtra(Resources.GetString(Resource.String.PatientName));
            tv_no_data_available = FindViewById<TextView>(Resource.Id.tv_no_data_available);
            var appointmentsTable = FindViewById<RecyclerView>(Resource.Id.appointmentsTable);
            appointmentsTable.SetLayoutManager(new LinearLayoutManager(this));
            appointmentsAdaptor = new PatientMissedSignatureListAdaptor(this, appointments, AppointmentsTable_ItemClick);
            appointmentsTable.SetAdapter(appointmentsAdaptor);

            // The IDs arrive as string extras; Convert.ToInt32 turns a missing (null) extra into
            // 0, while a non-numeric one throws here, outside the try.
            int therapistID = Convert.ToInt32(Intent.GetStringExtra(Resources.GetString(Resource.String.TherapistId)));
            int patientID = Convert.ToInt32(Intent.GetStringExtra(Resources.GetString(Resource.String.PatientID)));
            try
            {
                // A cutoff of tomorrow takes in today's appointments.
                appointments.AddRange(await SignatureClientManager.GetMissedSignatureAppointmentsAsync(SignatureType.Therapist, therapistID, 0, patientID, DateTime.Today.AddDays(1), false));
            }
            catch (Exception ex)
            {
                // On failure the list stays empty, so the line below shows the no-data label.
                Log.WriteLine("PatientMissedSignatureAct GetMissedSignatureAppointments", ex, false);
            }
            tv_no_data_available.Visibility = appointments.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
            appointmentsAdaptor.NotifyDataSetChanged();
        }

        /// <summary>
        /// Passed to the adapter in OnCreate as its row-tap callback; the appointment is sent on by
        /// ID only.
        /// </summary>
        void AppointmentsTable_ItemClick(CARDAppointment appointment)
        {
            var intent = new Intent(this, typeof(FragmentMaster));
            intent.PutExtra(FragmentMaster.AppointmentIDExtra, appointment.AppointmentID);
            StartActivity(intent);
        }
    }
}
