/*
 * Fills a RecyclerView with appointments, one per row: each row shows the patient name, the state
 * description, a date and time range and a status icon. The holder reports a tapped row's adapter
 * position to OnClick. OnClick looks the appointment up in the same list and hands it to the
 * callback given at construction, skipping appointments whose ID is -1.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    public class PatientMissedSignatureListAdaptor : RecyclerView.Adapter
    {
        /// <summary>
        /// The caller's list, kept by reference and not copied; ItemCount and both lookups by
        /// position read it directly.
        /// </summary>
        List<CARDAppointment> items;
        private Activity context;
        private Action<CARDAppointment> AppointmentsTable_ItemClick = null;
        public PatientMissedSignatureListAdaptor(Activity context, List<CARDAppointment> items, Action<CARDAppointment> AppointmentsTable_ItemClick) 
		{
			this.context = context;
			this.items = items;
            this.AppointmentsTable_ItemClick = AppointmentsTable_ItemClick;
		}

        public override int ItemCount => items.Count();

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflated with attachToRoot false, since the RecyclerView adds the row itself;
            // OnClick is passed so taps come back here.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_sync_history, parent, false);
            return new PatientMissedSignatureListViewHolder(itemView, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                var itemHolder = holder as PatientMissedSignatureListViewHolder;
                var item = items.ElementAt(position);

                itemHolder.txtName.Text = item.PatientName;
                itemHolder.txtStatus.Text = item.StateDescription;

                itemHolder.txtStatus.Text = itemHolder.txtStatus.Text;

                // Shows date, start and end, e.g. "3/05/2024 9:30 AM - 11:00 AM"; the date part
                // uses the start time. An appointment not yet started shows its scheduled times.
                bool notStarted = item.ActualStartTime == default(DateTime);
                itemHolder.txtDatefrmto.Text = string.Format("{0:M/dd/yyyy} {1:h:mm tt} - {2:h:mm tt}", notStarted ? item.ScheduledStartTime : item.ActualStartTime, notStarted ? item.ScheduledStartTime : item.ActualStartTime, notStarted ? item.ScheduledEndTime : item.ActualEndTime);

                // Completion is tested before State, so a complete appointment gets the tick
                // whatever its State; otherwise Scheduled shows an orange dot and every other
                // state a red one.
                if (item.IsComplete)
                {
                    itemHolder.imgStatus.SetImageResource(Resource.Mipmap.ic_check);
                }
                else if (item.State == CARDAppointmentState.Scheduled)
                {
                    itemHolder.imgStatus.SetImageResource(Resource.Drawable.dot_orange);
                }
                else
                {
                    itemHolder.imgStatus.SetImageResource(Resource.Drawable.dot_red);
                }
            }
            catch (Exception ex)
            {
                // A failure while binding is logged and swallowed, so the row may keep text or an
                // icon from a previous bind.
                Log.WriteLine("PatientMissedSignatureListAdaptor::popoverViewWillDismiss", ex);
            }
        }

        /// <summary>
        /// position is the holder's AdapterPosition at tap time, already checked against NoPosition
        /// by the holder.
        /// </summary>
        private void OnClick(int position)
        {
            if (items[position].ID != -1)
                AppointmentsTable_ItemClick(items[position]);
        }
    }
}
