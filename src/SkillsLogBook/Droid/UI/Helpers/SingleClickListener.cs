using System;

namespace SkillsLogBook.Droid.UI.Helpers
{
    /// <summary>
    /// Passes a click on to the handler, except a second click within a second of the last one it
    /// passed, so a double tap does not act twice.
    /// </summary>
    public class SingleClickListener
    {
        const int IntervalMilliseconds = 1000;
        readonly EventHandler handler;
        DateTime lastClick = DateTime.MinValue;

        public SingleClickListener(EventHandler handler)
        {
            this.handler = handler;
        }

        public void OnClick(object sender, EventArgs e)
        {
            DateTime now = DateTime.UtcNow;
            if ((now - lastClick).TotalMilliseconds < IntervalMilliseconds)
                return;
            lastClick = now;
            handler(sender, e);
        }
    }
}
