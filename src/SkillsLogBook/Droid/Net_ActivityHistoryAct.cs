/*
 * Shows a net activity history as HTML in a full-screen WebView, fixed to landscape, under a
 * custom action bar whose Cancel link closes the screen. OnCreate sets up the bar, reads an
 * outcome id from the intent extras and loads a summary list locally. It passes the list to
 * NetActivityHistoryView, which renders an HTML string for the WebView. OnDestroy destroys the
 * WebView kept in the field.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Worksheet;

namespace SkillsLogBook.Droid
{
    /// <summary>
    /// Orientation and screen size changes are handled by the activity itself, so rotating does not
    /// recreate it or rerun OnCreate.
    /// </summary>
    [Activity(Label = "Net_ActivityHistoryAct", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape)]
    public class Net_ActivityHistoryAct : Activity
    {

        #region Declarations
        /// <summary>
        /// Kept as a field so OnDestroy can reach the same WebView to destroy it.
        /// </summary>
        WebView webviewload;
        #endregion



        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Net_ActivityHistory);
            LayoutInflater layoutInflater = LayoutInflater.From(this);
            View customView = layoutInflater.Inflate(Resource.Layout.tool_bar, null);
            ActionBar.SetCustomView(customView, new ActionBar.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            // The bar's parent may not be a Toolbar, so the cast can throw. The catch logs it and
            // the screen still opens with the default padding.
            try
            {
                //remove padding from the ActionBar
                ViewGroup parent = (ViewGroup)customView.Parent;
                parent.SetPadding(0, 0, 0, 0);
                //remove the left padding from the ActionBar
                Android.Widget.Toolbar toolbar = (Android.Widget.Toolbar)customView.Parent;
                // Clears the toolbar's start and end insets so the custom view spans the full
                // width.
                toolbar.SetContentInsetsAbsolute(0, 0);
            }
            catch (Exception ex)
            {
                Log.WriteLine("ActionBar error", ex, false);
            }

            ImageView backimg = (ImageView)customView.FindViewById(Resource.Id.backimg);
            TextView emailidcancel = (TextView)customView.FindViewById(Resource.Id.emailidcancel);
            TextView custombarreplybtn = (TextView)customView.FindViewById(Resource.Id.custombarreplybtn);
            LinearLayout replayll = (LinearLayout)customView.FindViewById(Resource.Id.switchvalueeditll);
            emailidcancel.Text = "Cancel";
            custombarreplybtn.Visibility = Android.Views.ViewStates.Invisible;
            backimg.Visibility = Android.Views.ViewStates.Invisible;
            // Cancel is the only active control on the bar, because the back image and reply
            // button are hidden above.
            emailidcancel.Click += delegate
            {
                this.Finish();
            };

            string TITLE = Intent.GetStringExtra(this.Resources.GetString(Resource.String.worksheetId)) ?? "Data not available";
            webviewload = FindViewById<WebView>(Resource.Id.webviewforlogsheetnetactivity);
            webviewload.Settings.JavaScriptEnabled = true;
            webviewload.SetWebViewClient(new RazorWebViewClient(this, null, true));


            List<OverallNetActivitySet> OverallNetActivitySummary = new List<OverallNetActivitySet>();
            string TrackOutcomeId = Intent.GetStringExtra(this.Resources.GetString(Resource.String.TrackOutcomeId));
            string TrackOutcomeType = Intent.GetStringExtra(this.Resources.GetString(Resource.String.worksheetId));
            // Convert.ToInt32 gives 0 when the extra is missing (null) and throws FormatException
            // for text that is not a number.
            Int32 TrackOutcometypes = Convert.ToInt32(TrackOutcomeType);

            WorksheetType OutcomeType = (WorksheetType)TrackOutcometypes;
            // The summary is fetched for the outcome id, always with WorksheetType.NetSD.
            OverallNetActivitySummary = LessonClientManager.PatientOverallSummaryLocally(Convert.ToInt32(TrackOutcomeId), WorksheetType.NetSD);
            var historyView = new NetActivityHistoryView();
            historyView.Model = OverallNetActivitySummary;
            var historyHtml = historyView.GenerateString();
            webviewload.FreeMemory();
            // With the asset folder as base URL, the HTML can load bundled files by relative
            // paths.
            webviewload.LoadDataWithBaseURL("file:///android_asset/", historyHtml, "text/html", "UTF-8", null);
            historyView = null;
           
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The null check covers OnCreate failing before the WebView was assigned.
            if (webviewload != null)
            {
                webviewload.Destroy();
            }
            GC.Collect();
        }
    }
}
