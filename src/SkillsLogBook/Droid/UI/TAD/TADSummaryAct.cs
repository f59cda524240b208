using Android.App;

namespace SkillsLogBook.Droid.UI.TAD
{
    /// <summary>
    /// The trial summary screen (TrialSummaryView in a WebView). Only loadWebview, which
    /// RazorWebViewClient calls after a set note is saved, is here so far: the screen, its page and
    /// loadWebview's reload come with the data sheets that open it.
    /// </summary>
    [Activity(Label = "Trial Summary")]
    public class TADSummaryAct : Activity
    {
        public void loadWebview()
        {
        }
    }
}
