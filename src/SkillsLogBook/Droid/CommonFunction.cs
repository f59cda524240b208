using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using PopOver;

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
        /// The popover size in pixels for the given width and height, kept within the screen.
        /// </summary>
        public static List<int> getPoionts(int width, int height, Context context)
        {
            var metrics = context.Resources.DisplayMetrics;
            return new List<int> { Math.Min(width, metrics.WidthPixels), Math.Min(height, metrics.HeightPixels) };
        }
    }
}
