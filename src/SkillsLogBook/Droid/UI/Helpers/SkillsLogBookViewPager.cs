using Android.Support.V4.App;

namespace SkillsLogBook.Droid.UI.Helpers
{
    /// <summary>
    /// What the worksheet pager (SkillsLogBook.Droid.SkillsLogBookViewPager) is given.
    /// </summary>
    public static class SkillsLogBookViewPager
    {
        /// <summary>
        /// One tab: its fragment and its title.
        /// </summary>
        public class FragmentList
        {
            public Fragment FragmentName { get; set; }
            public string Title { get; set; }
        }
    }
}
