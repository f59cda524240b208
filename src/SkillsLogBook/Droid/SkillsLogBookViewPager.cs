using System;
using Android.Runtime;
using Android.Content;
using Android.Util;
using Android.Support.V4.View;
using Android.Views;
using Android.Support.V4.App;
using System.Collections.Generic;
using Android.Widget;
using SkillsLogBook.Droid.UI.ViewLessonNotes;
using Android.Support.V7.Widget;
using System.Linq;
using CARD.Skillsbook.Core;
using Android.Graphics;
using Android.Text;
using SkillsLogBook.Droid.UI.Helpers;

namespace SkillsLogBook.Droid
{
    #region SkillsLogBookViewPager
    /// <summary>
    /// SkillsLogBookViewPager
    /// </summary>
    [global::Android.Runtime.Register("com.SkillsLogBook.SkillsLogBookViewPager")]
    public class SkillsLogBookViewPager : ViewPager,ViewPager.IOnPageChangeListener
    {

        #region Private members     
        /// <summary>
        /// The _swipe locked
        /// </summary>
        private bool swipeLocked;        
        #endregion    
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SkillsLogBookViewPager"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="attrs">Attrs.</param>
        public SkillsLogBookViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The flag reads true when paging is allowed, so a new pager accepts swipes until
            // SetPagingEnabled(false) is called.
            swipeLocked = true; // To open by default
        }
        #endregion

        #region Override method

        /// <summary>
        /// Ons the touch event.
        /// </summary>
        /// <returns><c>true</c>, if touch event was oned, <c>false</c> otherwise.</returns>
        /// <param name="e">E.</param>
        public override bool OnTouchEvent(MotionEvent e)
        {
            // With paging off, touches are not passed to the base pager and are reported as
            // unhandled, so the page cannot be dragged.
            if (swipeLocked)
            {
                return base.OnTouchEvent(e);
            }
            return false;
        }

        /// <summary>
        /// Ons the intercept touch event.
        /// </summary>
        /// <returns><c>true</c>, if intercept touch event was oned, <c>false</c> otherwise.</returns>
        /// <param name="ev">Ev.</param>
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // Returning false with paging off keeps the pager from stealing gestures from child
            // views, so taps and scrolls inside the page still work.
            if (swipeLocked)
            {
                return base.OnInterceptTouchEvent(ev);
            }
            return false;
        }

        /// <summary>
        /// Sets the current item.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="smoothScroll">If set to <c>true</c> smooth scroll.</param>
        public override void SetCurrentItem(int item, bool smoothScroll)
        {
            // The smoothScroll argument is ignored. Every page change, whether from code or a tab,
            // jumps with no animation.
            base.SetCurrentItem(item, false);
        }

        /// <summary>
        /// Determines if this instance can scroll horizontally the specified direction.
        /// </summary>
        /// <returns><c>true</c> if this instance can scroll horizontally the specified direction; otherwise, <c>false</c>.</returns>
        /// <param name="direction">Direction.</param>
        public override bool CanScrollHorizontally(int direction)
        {
            // Reporting no horizontal scroll while paging is off stops parents and nested
            // scrollers from treating the pager as scrollable.
            return swipeLocked && base.CanScrollHorizontally(direction);
        }

        /// <summary>
        /// Executes the key event.
        /// </summary>
        /// <returns><c>true</c>, if key event was executed, <c>false</c> otherwise.</returns>
        /// <param name="evt">Evt.</param>
        public override bool ExecuteKeyEvent(KeyEvent evt)
        {
            // Keyboard and D-pad paging are blocked the same way as swipes while paging is off.
            return swipeLocked && base.ExecuteKeyEvent(evt);
        }


        /// <summary>
        /// Sets the paging enabled.
        /// </summary>
        /// <param name="swipe">If set to <c>true</c> swipe.</param>
        public void SetPagingEnabled(bool swipe)
        {
            // Passing true enables swiping, and passing false locks the current page.
            swipeLocked = swipe;
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        /// <summary>
        /// This is implemented explicitly so the listener callback forwards to the ViewPager's own
        /// OnPageScrolled and its built-in scroll handling keeps running.
        /// </summary>
        void ViewPager.IOnPageChangeListener.OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            base.OnPageScrolled(position, positionOffset, positionOffsetPixels);

        }

        public void OnPageSelected(int position)
        {
        }
        #endregion

    }
    #endregion

    #region SkillsLogBookPageTransformer
    /// <summary>
    /// Skills log book page transformer.
    /// </summary>
    public class SkillsLogBookPageTransformer : Java.Lang.Object, ViewPager.IPageTransformer
    {
        #region Public member

        /// <summary>
        /// Transforms the page.
        /// </summary>
        /// <param name="view">View.</param>
        /// <param name="position">Position.</param>
        public void TransformPage(View view, float position)
        {
            // Both non-zero branches reduce to pageWidth * position. For example, a width of 1000
            // gives ScrollX -500 at position -0.5 and 500 at position 0.5, which offsets the
            // content against the page's own movement.
            int pageWidth = view.Width;

            // Position 0 is the page at rest, and it is reset to no scroll so a page reused after
            // a swipe does not stay shifted.
            if (position < 0)
            {
                // Scroll left
                view.ScrollX = (int)(pageWidth * position);
            }
            else if (position > 0)
            {
                // Scroll right
                view.ScrollX = (int)-(pageWidth * -position);
            }
            else
            {
                // Back to center
                view.ScrollX = 0;
            }
        }
        #endregion
    }
    #endregion


    #region SkillsLogBookViewPagerAdapter
    /// <summary>
    /// Skills log book view pager adapter.
    /// </summary>
    public class SkillsLogBookViewPagerAdapter : FragmentStatePagerAdapter
    {
        #region Private members
        /// <summary>
        /// The context.
        /// </summary>
        private readonly Context context;

        /// <summary>
        ///  The manager.
        /// </summary>
        private readonly FragmentManager manager;

        /// <summary>
        /// The PA g e_ COUNT.
        /// </summary>
        private const int PAGE_COUNT = 6;

        /// <summary>
        /// List of TabTitles.
        /// </summary>
        List<UI.Helpers.SkillsLogBookViewPager.FragmentList> tabTitles;

        /// <summary>
        /// The instantiated fragment tags.
        /// </summary>
        private Dictionary<int, Android.Support.V4.App.Fragment> instantiatedFragmentTags;


        /// <summary>
        /// The tab state drawables.
        /// </summary>
        private int[] tabStateDrawables = new int[]
        {
            Resource.Drawable.worksheet_summary,
            Resource.Drawable.worksheet_teaching,
            Resource.Drawable.worksheet_probe,
            Resource.Drawable.worksheet_measurement,
            Resource.Drawable.worksheet_measurement,
            Resource.Drawable.worksheet_measurement,
            Resource.Drawable.worksheet_measurement,
        };
        #endregion


        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SkillsLogBookViewPagerAdapter"/> class.
        /// </summary>
        /// <param name="javaReference">Java reference.</param>
        /// <param name="transfer">Transfer.</param>
        public SkillsLogBookViewPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SkillsLogBookViewPagerAdapter"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="manager">Manager.</param>
        /// <param name="tabTitlesList">Tab titles list.</param>

        public SkillsLogBookViewPagerAdapter(Context context, FragmentManager manager, List<UI.Helpers.SkillsLogBookViewPager.FragmentList> tabTitlesList) : base(manager)
        {
            this.context = context;
            this.manager = manager;
            tabTitles = tabTitlesList;
            instantiatedFragmentTags = new Dictionary<int, Android.Support.V4.App.Fragment>();
        }
        #endregion

        #region Override methods
        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>The count.</value>
        public override int Count
        {
            get
            {
                // The page count comes from the supplied list, not PAGE_COUNT, so the caller's
                // list decides how many tabs exist.
                return tabTitles.Count;
            }
        }


        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="position">Position.</param>
        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            // The fragment instances come from the caller's list. The state adapter asks for them
            // again after DestroyItem, so the list must keep valid fragments for every position.
            return tabTitles[position].FragmentName;
        }


        /// <summary>
        /// Instantiates the item.
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="container">Container.</param>
        /// <param name="position">Position.</param>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // The base call may return a fragment restored from saved state rather than one from
            // GetItem. This is recorded so getFragmentFromPosition returns the live instance.
            var fragment = (Android.Support.V4.App.Fragment)base.InstantiateItem(container, position);
            try 
            {
                // Dictionary.Add throws if the position is already present. That exception is
                // logged and the earlier entry stays in place.
                instantiatedFragmentTags.Add(position, fragment);
            }
            catch (Exception ex)
            {
                CARD.Skillsbook.Core.Log.WriteLine("SkillsLogBookViewPagerAdapter::OnBindViewHolder", ex, true);
            }
            return fragment;
        }

        /// <summary>
        /// Destroys the item.
        /// </summary>
        /// <param name="container">Container.</param>
        /// <param name="position">Position.</param>
        /// <param name="object">Object.</param>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            base.DestroyItem(container, position, @object);
            // Removing the entry keeps lookups from returning a fragment the adapter has already
            // destroyed.
            instantiatedFragmentTags.Remove(position);
        }
        #endregion

        #region Public member
        /// <summary>
        /// Gets the fragment from position.
        /// </summary>
        /// <returns>The fragment from position.</returns>
        /// <param name="position">Position.</param>
        public Android.Support.V4.App.Fragment getFragmentFromPosition(int position)
        {
            // The indexer throws KeyNotFoundException for a position that is not currently
            // instantiated, such as a page far from the visible one.
            return instantiatedFragmentTags[position];
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(tabTitles[position].Title);
        }



        /// <summary>
        /// Gets the tab view.
        /// </summary>
        /// <returns>The tab view.</returns>
        /// <param name="position">Position.</param>
        public View GetTabView(int position)
        {
            // A null parent means layout params from the XML root are not applied. The caller
            // sizes the view when it attaches it as a tab.
            View view = LayoutInflater.From(context).Inflate(Resource.Layout.include_tab_host, null);
            var icon = view.FindViewById<ImageView>(Resource.Id.imgTabIcon);
            // tabStateDrawables has seven entries, so position must be below seven as well as
            // below the tab list count. Positions 3 to 6 share one icon.
            icon.SetBackgroundResource(tabStateDrawables[position]);


            var heading = view.FindViewById<TextView>(Resource.Id.txtTabHeading);
            heading.Text = tabTitles[position].Title;
            return view;
        }
        #endregion

    }
    #endregion

    #region WorksheetNotesAdaptor
    /// <summary>
    /// LessonNotesAdaptor
    /// </summary>
    public class WorksheetNotesAdaptor : RecyclerView.Adapter
    {
        #region Public variables
        /// <summary>
        /// list containing LessonThumbnailNote
        /// </summary>
        public List<CARDPatientLessonNote> LessonNote;

        /// <summary>
        /// positions of interval when text is expanded for more text
        /// </summary>
        private List<ListItemExpandPosition> int_positions_interval_text_see_more;
        #endregion
        #region Constructor
        /// <summary>
        /// public Custom constructor of  WorksheetNotesAdaptor
        /// </summary>
        public WorksheetNotesAdaptor(List<ListItemExpandPosition> int_positions_interval_text_see_more, List<CARDPatientLessonNote> LessonNote)
        {
            this.LessonNote = LessonNote;
            this.int_positions_interval_text_see_more = int_positions_interval_text_see_more;

        }
        #endregion

        #region RecyclerView implementation
        /// <summary>
        /// Called when [create view holder].
        /// </summary>
        /// <returns>The view holder.</returns>
        /// <param name="parent">Parent.</param>
        /// <param name="viewType">View type.</param>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Setup your layout here
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.listitems_lessonnotes, parent, false);

            // The click handler is attached once per holder, when it is created, so rebinding a
            // recycled holder does not stack duplicate handlers.
            var vh = new WorksheetNotesViewHolder(itemView);

            // One shared handler serves every row. The row it acts on comes from the position tag
            // written in OnBindViewHolder.
            vh.tv_see_more.Click += Tv_see_more_Click;

            return vh;
        }

        /// <summary>
        /// Raises the bind view holder event.
        /// </summary>
        /// <param name="holder">Holder.</param>
        /// <param name="position">Position.</param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                var vh = holder as WorksheetNotesViewHolder;

                // Holders are reused, so every visual property is set on both branches to avoid
                // leaking state from the previous row.
                if (LessonNote[position].IsPinned)
                {
                    vh.img_pin.Visibility = ViewStates.Visible;
                }
                else
                {
                    vh.img_pin.Visibility = ViewStates.Gone;
                }

                // The body is parsed as HTML, so markup in a note is rendered rather than shown
                // literally. The date is prefixed in short date format.
                vh.txtlessonnote.SetText(Html.FromHtml(string.Format("{0} - {1}", LessonNote[position].DateCreated.ToShortDateString(),  LessonNote[position].Body)), TextView.BufferType.Normal);

                vh.tv_see_more.PaintFlags = PaintFlags.UnderlineText;
                vh.tv_see_more.SetText("Read more", TextView.BufferType.Normal);
                // The tag must be refreshed on each bind, because a recycled link would otherwise
                // act on the row it showed before.
                vh.tv_see_more.SetTag(Resource.String.itemPosition, position);
                // Only rows listed in the expand-position list get a Read more link. All other
                // rows hide it and show the text with no line limit.
                var list = int_positions_interval_text_see_more.Where(p => p.ItemPosition == position).ToList();
                if (list.Count > 0)
                {
                    vh.tv_see_more.Visibility = ViewStates.Visible;
                    if (list.First().IsExpand)
                    {
                        // 500 lines is used as the expanded limit, so a note longer than that is
                        // still cut off.
                        vh.txtlessonnote.SetMaxLines(500);
                        vh.tv_see_more.SetText("Read less", TextView.BufferType.Normal);
                    }
                    else
                    {
                        // The collapsed state shows two lines.
                        vh.txtlessonnote.SetMaxLines(2);
                        vh.tv_see_more.SetText("Read more", TextView.BufferType.Normal);
                    }
                }
                else
                {
                    vh.txtlessonnote.SetMaxLines(int.MaxValue);
                    vh.tv_see_more.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                // A failed bind is logged and leaves the holder with whatever it showed before.
                CARD.Skillsbook.Core.Log.WriteLine("LessonNotesAdaptor::OnBindViewHolder", ex, true);
            }
        }

        /// <summary>
        /// Gets the item count.
        /// </summary>
        /// <value>The item count.</value>
        public override int ItemCount
        {
            get { return LessonNote.Count; }
        }
        /// <summary>
        /// Raises the attached to recycler view event.
        /// </summary>
        /// <param name="recyclerView">Recycler view.</param>
        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
        }

        /// <summary>
        /// Raises the view recycled event.
        /// </summary>
        /// <param name="holder">Holder.</param>
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
        }

        /// <summary>
        /// Raises the view attached to window event.
        /// </summary>
        /// <param name="holder">Holder.</param>
        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            base.OnViewAttachedToWindow(holder);
        }

        #endregion

        #region Private members for handling reading of more aand hiding
        /// <summary>
        /// Tvs the see more click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void Tv_see_more_Click(object sender, EventArgs e)
        {
            var tvsenderobj = (TextView)sender;
            // The tag holds the adapter position boxed as a Java object. It is converted back to
            // match against ItemPosition.
            int itemPosition = Convert.ToInt32(tvsenderobj.GetTag(Resource.String.itemPosition));
            var entries = int_positions_interval_text_see_more.Where(p => p.ItemPosition == itemPosition).ToList();
            // First() throws if no entry matches, which cannot happen from the UI because the link
            // is only visible for listed rows.
            if (entries.First().IsExpand)
            {
                // Every entry with the same ItemPosition is flipped, so duplicates in the list
                // stay in agreement.
                int_positions_interval_text_see_more.Where(w => w.ItemPosition == entries.First().ItemPosition).ToList().ForEach(s => s.IsExpand = false);
            }
            else
            {
                int_positions_interval_text_see_more.Where(w => w.ItemPosition == entries.First().ItemPosition).ToList().ForEach(s => s.IsExpand = true);

            }
            // The whole list is rebound so the tapped row picks up its new line limit and link
            // text.
            NotifyDataSetChanged();
        }
        #endregion

    }
    #endregion

    #region LessonNotesViewHolder
    /// <summary>
    /// Lesson notes view holder.
    /// </summary>
    public class WorksheetNotesViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Gets the name of the txtcategory.
        /// </summary>
        /// <value>The name of the txtcategory.</value>
        public TextView txtlessonnote { get; private set; }
        /// <summary>
        /// Gets the tv see more.
        /// </summary>
        /// <value>The tv see more.</value>
        public TextView tv_see_more { get; private set; }

        /// <summary>
        /// Gets the image pin.
        /// </summary>
        /// <value>The image pin.</value>
        public ImageView img_pin { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorksheetNotesViewHolder"/> class.
        /// </summary>
        /// <param name="itemView">Item view.</param>
        public WorksheetNotesViewHolder(View itemView) : base(itemView)
        {
            txtlessonnote = itemView.FindViewById<TextView>(Resource.Id.txtLessonNote);
            tv_see_more = itemView.FindViewById<TextView>(Resource.Id.tv_see_more);
            img_pin = itemView.FindViewById<ImageView>(Resource.Id.img_lessonnotespinned);
        }

    }
    #endregion

    #region ListItemExpandPosition
    /// <summary>
    /// List item expand position.
    /// </summary>
    public class ListItemExpandPosition
    {
        /// <summary>
        /// Gets or sets the item position.
        /// </summary>
        /// <value>The item position.</value>
        public int ItemPosition { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SkillsLogBook.Droid.ListItemExpandPosition"/> is expand.
        /// </summary>
        /// <value><c>true</c> if is expand; otherwise, <c>false</c>.</value>
        public bool IsExpand { get; set; }
    }
    #endregion
    #region AnalyticsServiceDroid
    public class AnalyticsServiceDroid
    {
        /// <summary>
        /// getInstance overwrites this field on every call, so it only ever holds the most recent
        /// instance.
        /// </summary>
        private static AnalyticsServiceDroid analyticsServiceDroid;
        Context mContext;
        public AnalyticsServiceDroid(Context context)
        {
            this.mContext = context;
        }

        /// <summary>
        /// A new instance is created on each call, and nothing is reused between calls.
        /// </summary>
        public static AnalyticsServiceDroid getInstance(Context context)
        {
            analyticsServiceDroid = new AnalyticsServiceDroid(context);
            return analyticsServiceDroid;
        }
        /// <summary>
        /// ScreenName serves as both the event name and the parameter key, with Value stored under
        /// it. Names must follow Firebase event naming rules or the event is dropped.
        /// </summary>
        public void setEventValue(string ScreenName, string Value,string UserId,Context context)
        {
            // The context parameter is used here, not the one stored by the constructor.
            Firebase.Analytics.FirebaseAnalytics mFirebaseAnalytics = Firebase.Analytics.FirebaseAnalytics.GetInstance(context);
            Android.OS.Bundle button_Value = new Android.OS.Bundle();
            button_Value.PutString("UserID", UserId);
            button_Value.PutString(ScreenName, Value);
            mFirebaseAnalytics.LogEvent(ScreenName, button_Value);
        }

        /// <summary>
        /// All lesson taps are logged under the single event name "Lesson_clicked", and the lesson
        /// is distinguished by parameter.
        /// </summary>
        public void setLessonValue(string Lesson_Name, string UserId, Context context)
        {
            Firebase.Analytics.FirebaseAnalytics mFirebaseAnalytics = Firebase.Analytics.FirebaseAnalytics.GetInstance(context);
            Android.OS.Bundle button_Value = new Android.OS.Bundle();
            button_Value.PutString("UserID", UserId);
            button_Value.PutString("Lesson_Name", Lesson_Name);
            mFirebaseAnalytics.LogEvent("Lesson_clicked", button_Value);
        }      
    }
    #endregion
}
