/*
 * Shows a list of patients, one name per row, and turns a tap on a row into an action chosen by
 * the tag given at construction. Each row holder passes the tapped position back to onClick. With
 * tag "create", onClick asks the user to confirm a one-hour appointment with that patient. With
 * tag "home", it opens PatientMissedSignatureAct for that patient, and any other tag ignores the
 * tap. Confirming the appointment shows progress, calls
 * AppointmentClientManager.CreateAppointment, stores a preference flag and finishes the hosting
 * activity.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;

using Java.Lang;
using Android.Util;
using Android.Text;
using Android.Graphics;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Android.App;
using SkillsLogBook.Droid.UI.Helpers;
using SkillsLogBook.Droid.UI.Appointment;

namespace SkillsLogBook.Droid.UI.Adaptors
{
	class lstPatientsRecyclerViewAdaptor : RecyclerView.Adapter
	{
		/// <summary>
		/// The list is kept as passed, so positions reported by the holders index straight into it.
		/// </summary>
		private List<CARDPatient> items;
		private Activity context;
		/// <summary>
		/// Handed to DateTimeUtil.GetNowConstrained to pick the proposed start time.
		/// </summary>
		private DateTime createAppdate;
		/// <summary>
		/// Compared exactly and case-sensitively in onClick: "create" or "home" select the action.
		/// </summary>
		private string tag = "";

		public lstPatientsRecyclerViewAdaptor(Activity context, List<CARDPatient> patients, string tag,DateTime createAppdate)
		{
			this.context = context;
			this.items = patients;
			this.tag = tag;
			this.createAppdate = createAppdate;
		}

		public override int ItemCount
		{
			get
			{
				return items.Count;
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewHolder = holder as lstPatientsHolder;
			viewHolder.textItem.Text = items[position].PatientName;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.lst_text_row, parent, false);
			// The onClick method is the row callback, so every row reports taps to this adapter.
			return new lstPatientsHolder(view, onClick);
		}

		public void onClick(int position)
		{
			CARDPatient patient = items[position];

			if (tag == "create")
				CreateAppointment(patient);
			else if (tag == "home")
			{
				Intent intent = new Intent(context, typeof(PatientMissedSignatureAct));
				// Every extra is keyed by a string resource and sent as a string, for example "1"
				// for IsFirstDocument and "0" for AuthorizedCaregiverId.
				intent.PutExtra(context.Resources.GetString(Resource.String.IsFirstDocument), Convert.ToString(1));
				intent.PutExtra(context.Resources.GetString(Resource.String.TherapistId), patient.TherapistID.ToString());
                intent.PutExtra(context.Resources.GetString(Resource.String.AuthorizedCaregiverId), "0");
                intent.PutExtra(context.Resources.GetString(Resource.String.PatientID), patient.PatientID.ToString());
				intent.PutExtra (context.Resources.GetString(Resource.String.PatientName), patient.PatientName.ToString());
				context.StartActivity(intent);
			}
		}

		public void CreateAppointment(CARDPatient patient)
		{
			DateTime scheduledStartTime = DateTimeUtil.GetNowConstrained(createAppdate);
			// The slot is always one hour long, so a 9:00 start gives a 10:00 end.
			DateTime scheduledEndTime = scheduledStartTime.AddHours(1);

			// The date is written with the full month name, and both times use the short time
			// pattern of the current culture.
			string sMessage = string.Format("Would you like to create an appointment with {0} on \r\n{1:MMMM dd, yyyy} {2:t} - {3:t}?",
				patient.PatientName, scheduledStartTime, scheduledStartTime, scheduledEndTime);

			Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(context);
			alert.SetTitle("Create Appointment?");
			alert.SetMessage(sMessage);

			// Only OK creates the appointment; the Cancel handler does nothing.
			alert.SetPositiveButton("OK", (senderAlert, args) =>
			{
				createAppointment(patient.PatientID, scheduledStartTime, scheduledEndTime);
			});

			alert.SetNegativeButton("Cancel", (senderAlert, args) => { });
			// Back and outside taps cannot dismiss the dialog, so the user must choose OK or
			// Cancel.
			alert.SetCancelable(false);
			alert.Show();
		}

		private async void createAppointment(int PatientID, DateTime scheduledStartTime, DateTime scheduledEndTime)
		{
			// The progress indicator covers the create call and is dismissed once it returns.
			CommonFunction.ShowProgress(context,"", context.Resources.GetString(Resource.String.CreateAppointment));
			AppointmentClientManager.CreateAppointment(PatientID, scheduledStartTime, scheduledEndTime);

			CommonFunction.DismissProgressBar();
			if (context != null)
			{
				AppPreferences ap = AppPreferences.getInstance(context);
				// Stores "1" under the IsAppointmentDone preference so that other screens can tell
				// an appointment was made.
				ap.setStringValue(context.Resources.GetString(Resource.String.IsAppointmentDone), "1");
			}
			// Closes the hosting activity once creation is done.
			context.Finish();
		}
	}

	public class lstPatientsHolder : RecyclerView.ViewHolder
	{
		public TextView textItem { get; private set; }

		public lstPatientsHolder(View itemView, Action<int> clickListner) : base(itemView)
		{
			textItem = itemView.FindViewById<TextView>(Resource.Id.textitem);
			// The handler is attached through SingleClickListener's OnClick rather than directly
			// to Click.
			textItem.Click += new SingleClickListener((sender, e) =>
			{
				// The adapter position is read at click time, not at bind time, so the index follows
				// the row's current place in the list; a row being removed (NoPosition) is ignored.
				if (AdapterPosition != RecyclerView.NoPosition)
					clickListner(AdapterPosition);
			}).OnClick;
		}
	}
}
