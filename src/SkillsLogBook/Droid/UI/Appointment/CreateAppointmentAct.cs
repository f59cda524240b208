using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Widget;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.Adaptors;

namespace SkillsLogBook.Droid.UI.Appointment
{
    /// <summary>
    /// Books an appointment on the day chosen on the home screen (in the Intent): the clients, a
    /// tap asks to book an hour with that client and the list then closes this screen.
    /// </summary>
    [Activity(Label = "Create Appointment")]
    public class CreateAppointmentAct : Activity
    {
        /// <summary>
        /// The Intent extra holding the chosen day, as "yyyy-MM-dd".
        /// </summary>
        public const string DateExtra = "Date";

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.create_appointment);
            DateTime date = DateTime.ParseExact(Intent.GetStringExtra(DateExtra), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
            FindViewById<TextView>(Resource.Id.lbldate).Text = date.ToLongDateString();
            var lstPatients = FindViewById<RecyclerView>(Resource.Id.lstPatients);
            lstPatients.SetLayoutManager(new LinearLayoutManager(this));
            List<CARDPatient> patients = new List<CARDPatient>();
            try
            {
                patients = await PatientClientManager.GetPatientsAsync(false);
            }
            catch (Exception ex)
            {
                Log.WriteLine("CreateAppointmentAct GetPatients", ex, false);
            }
            lstPatients.SetAdapter(new lstPatientsRecyclerViewAdaptor(this, patients, "create", date));
        }
    }
}
