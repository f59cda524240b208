/*
 * Raises LoadMoreEvent with the first and last visible row positions whenever a RecyclerView's
 * scrolling settles, using the layout manager given at construction.
 */
using System;
using Android.Support.V7.Widget;

namespace SkillsLogBook.Droid.UI.Helpers
{
    /// <summary>
    /// Tells, each time a list's scrolling comes to rest, which rows are the first and last shown.
    /// </summary>
    public class XamarinRecyclerViewOnScrollListener : RecyclerView.OnScrollListener
    {
        public delegate void LoadMoreEventHandler(object sender, EventArgs e, int FirstVisibleItem, int LastVisibleItem);
        public event LoadMoreEventHandler LoadMoreEvent;

        readonly LinearLayoutManager layoutManager;

        public XamarinRecyclerViewOnScrollListener(LinearLayoutManager layoutManager)
        {
            this.layoutManager = layoutManager;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);
            // Only the idle state fires, not dragging or settling; with no rows shown, both
            // positions are RecyclerView.NoPosition (-1).
            if (newState == RecyclerView.ScrollStateIdle)
                LoadMoreEvent?.Invoke(this, EventArgs.Empty, layoutManager.FindFirstVisibleItemPosition(), layoutManager.FindLastVisibleItemPosition());
        }
    }
}
