using Android.Support.V4.App;

namespace SkillsLogBook.Droid.UI.Helpers
{
    /// <summary>
    /// Base of the app's support fragments (the pager tabs and their sheets).
    /// </summary>
    public class BaseFragment : Fragment
    {
    }
}
