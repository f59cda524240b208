/*
 * Shows appointments as fixed-width columns, each with a bold date line and a bold time line above
 * the therapist's name. OnCreateViewHolder forces every column to the width given at construction.
 * On each bind, AppointmentInProgress looks every listed appointment up in SkillsbookRepository
 * and returns the ID of one whose state is InProgress. The column with that ID gets
 * "(In-progress)" after its times.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using System;
using System.Collections.Generic;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    class ProgramCheckListHeaderAdaptor : RecyclerView.Adapter
    {
        Activity context;
        public List<AppointmentList> programCheckLessionList;
        /// <summary>
        /// Column width in pixels, the unit LinearLayout.LayoutParams takes; it is applied to every
        /// row in OnCreateViewHolder.
        /// </summary>
        int row_widht;

        public ProgramCheckListHeaderAdaptor(Activity context, List<AppointmentList> appointments, int row_widht)
        {
            this.context = context;
            programCheckLessionList = appointments;
            this.row_widht = row_widht;
        }

        public override int ItemCount
        {
            get
            {
                return programCheckLessionList.Count;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_program_check_list_sub_header, parent, false);

            //Programmatically resolved the problem of Recycle view size issue. 
            LinearLayout.LayoutParams llLayoutParams = new LinearLayout.LayoutParams(row_widht, LinearLayout.LayoutParams.MatchParent);
            // Set before the holder is returned, so this width and a parent-filling height replace
            // those in the layout file.
            itemView.LayoutParameters = llLayoutParams;

            return new ProgramCheckListSubHolder(itemView);
        }

        /// <summary>
        /// Walks the whole list and keeps the last in-progress match, so with two in-progress
        /// appointments the later one wins. It returns 0 for a null or empty list, when none is in
        /// progress, or when the repository finds none of them; 0 therefore means none.
        /// </summary>
        int AppointmentInProgress(List<AppointmentList> appointmentList)
        {
            int serverAppointmentID = 0;
            if (appointmentList != null && appointmentList.Count > 0)
            {
                foreach(AppointmentList item in appointmentList)
                {
                   CARDAppointment appointment = SkillsbookRepository.GetAppointment(item.AppointmentID, LoginClientManager.UserType);
                    if (appointment != null)
                    {
                        if (appointment.State == CARDAppointmentState.InProgress)
                            serverAppointmentID = appointment.AppointmentID;
                    }
                }
            }
            return serverAppointmentID;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ProgramCheckListSubHolder programCheckListSubHolder = holder as ProgramCheckListSubHolder;

           
            try
            {
                // Computed again for every bound row, each time looking up every appointment in
                // the list.
                int inProgressAppointmentID = AppointmentInProgress(programCheckLessionList);

                // The 0 test keeps a row whose AppointmentID is 0 from matching the no-match
                // result.
                if (inProgressAppointmentID != 0 && inProgressAppointmentID == programCheckLessionList[position].AppointmentID)
                {
                    // The date is month/day/year without zero padding, e.g. 3/5/2024, and the time
                    // reads e.g. "9:30 AM - 11:00 AM (In-progress)".
                    programCheckListSubHolder.tv_date_one.TextFormatted = DateTimeHtml(
                     programCheckLessionList[position].ActualStartTime.Month + "/"
                            + programCheckLessionList[position].ActualStartTime.Day + "/"
                            + programCheckLessionList[position].ActualStartTime.Year,
                           string.Format("{0:h:mm tt} - {1:h:mm tt} {2}",
                            programCheckLessionList[position].ActualStartTime,
                            programCheckLessionList[position].ActualEndTime, "(In-progress)"));
                }
                else
                {
                    programCheckListSubHolder.tv_date_one.TextFormatted = DateTimeHtml(
                    programCheckLessionList[position].ActualStartTime.Month + "/"
                            + programCheckLessionList[position].ActualStartTime.Day + "/"
                            + programCheckLessionList[position].ActualStartTime.Year,
                           string.Format("{0:h:mm tt} - {1:h:mm tt}",
                            programCheckLessionList[position].ActualStartTime,
                            programCheckLessionList[position].ActualEndTime));
                }

                programCheckListSubHolder.tv_therapist_one.Text = programCheckLessionList[position].TherapistName;
            }
            catch (Exception ex)
            {
                Log.WriteLine("ProgramCheckListHeaderAdaptor::OnBindViewHolder", ex);
            }
        }

        /// <summary>
        /// Wraps the date and the time each in bold, with a line break between them. The flags
        /// overload of Html.FromHtml exists only from API 24 (N), so older devices take the
        /// one-argument form.
        /// </summary>
        ISpanned DateTimeHtml(string str_date, string Time)
        {
            string addDate = "<b>" + str_date + "</b>" + "<br />" + "<b>" + Time + "</b>";
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
            {
                return Html.FromHtml(addDate, FromHtmlOptions.ModeLegacy);
            }
            else
            {
                return Html.FromHtml(addDate);
            }
        }

        public class ProgramCheckListSubHolder : RecyclerView.ViewHolder
        {
            public TextView tv_date_one;
            public TextView tv_therapist_one;
            public LinearLayout llayout_row_header;

            public View view { get; private set; }

            public ProgramCheckListSubHolder(View itemView) : base(itemView)
            {
                tv_date_one = itemView.FindViewById<TextView>(Resource.Id.tv_date_one);
                tv_therapist_one = itemView.FindViewById<TextView>(Resource.Id.tv_therapist_one);
                llayout_row_header = itemView.FindViewById<LinearLayout>(Resource.Id.llayout_row_header);
                
            }
        }
    }
}
