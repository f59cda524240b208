using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using CARD.Skillsbook.Core;
using Android.Views;
using Android.Widget;
using PopOver;
using SkillsLogBook.Droid.UI.Helpers;

namespace SkillsLogBook.Droid
{
    /// <summary>
    /// Helpers shared by the screens: the busy indicator, the popover in use and popover sizes.
    /// </summary>
    public static class CommonFunction
    {
        static ProgressDialog progressDialog;

        /// <summary>
        /// The popover now shown; its own buttons dismiss it through this reference.
        /// </summary>
        public static PopoverView popoverView;

        /// <summary>
        /// Shows the busy indicator over the screen until DismissProgressBar.
        /// </summary>
        public static void ShowProgress(Context context, string title = "", string message = "")
        {
            DismissProgressBar();
            progressDialog = ProgressDialog.Show(context, title, message);
        }

        public static void DismissProgressBar()
        {
            if (progressDialog != null)
            {
                progressDialog.Dismiss();
                progressDialog = null;
            }
        }

        /// <summary>
        /// A date and time written as text, shown as "MM/dd/yyyy hh:mm tt"; text that is no date is
        /// shown as it is.
        /// </summary>
        public static string getFormatedDate(string date)
        {
            DateTime value;
            return DateTime.TryParse(date, out value) ? value.ToString("MM/dd/yyyy hh:mm tt") : date;
        }

        /// <summary>
        /// The signed-in therapist's profile as stored on the device.
        /// </summary>
        public static CARDTherapistProfile LoadProfileLocally()
        {
            return ProfileClientManager.GetEmployeeProfileFromRepository();
        }

        /// <summary>
        /// Tells, beside the anchor (an activity's maintenance icon), that the activity is run for
        /// maintenance; a second tap closes it.
        /// </summary>
        public static void ShowMaintenanceIcon(Activity context, RelativeLayout rootView, View anchor)
        {
            if (popoverView != null)
            {
                popoverView.dissmissPopover(true);
                popoverView = null;
                return;
            }
            popoverView = new PopoverView(context, Resource.Layout.popover_maintenance);
            popoverView.showPopoverFromRectInViewGroup(rootView, PopoverView.getFrameForView(anchor), PopoverView.PopoverArrowDirectionAny, true);
        }

        /// <summary>
        /// Tells that trials wait for the appointment to start, when the data sheet opens before.
        /// </summary>
        public static void ShowTrialWorksheetAlert(Activity context)
        {
            if (((FragmentMaster)context).getCARDAppointment().State != CARDAppointmentState.InProgress)
                DialogManager.getInstance().positiveButtonDialog(context, context.Resources.GetString(Resource.String.info_worksheet_not_started_title), context.Resources.GetString(Resource.String.info_worksheet_not_started_msg), true);
        }

        /// <summary>
        /// The popover size in pixels for the given width and height, kept within the screen.
        /// </summary>
        public static List<int> getPoionts(int width, int height, Context context)
        {
            var metrics = context.Resources.DisplayMetrics;
            return new List<int> { Math.Min(width, metrics.WidthPixels), Math.Min(height, metrics.HeightPixels) };
        }
    }
}
