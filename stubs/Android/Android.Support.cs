// Stand-in for the Android Support libraries the app uses (v4 fragments, ViewPager,
// SwipeRefreshLayout; v7 RecyclerView; design TabLayout): fragments run Android's lifecycle in
// step with their activity or parent fragment; transactions run on the UI thread after the
// current work (or at the host's next lifecycle step); RecyclerView and ViewPager make their rows
// and pages as children when their adapter is set or changed.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class Fragment : Java.Lang.Object
    {
        internal const int Initializing = 0, Created = 1, ActivityCreated = 2, Started = 3, Resumed = 4;
        internal int State;
        internal int ContainerId;
        internal int BackStackNesting;
        internal FragmentManager Manager;
        FragmentManager childManager;

        public Fragment() { }

        public FragmentActivity Activity => Manager?.Host;
        /// <summary>
        /// Throws the base Java.Lang.Exception here, where Android throws IllegalStateException for
        /// a fragment with no activity.
        /// </summary>
        public Resources Resources => (Activity ?? throw new Java.Lang.Exception("Fragment " + GetType().Name + " not attached to Activity")).Resources;
        public FragmentManager FragmentManager => Manager;
        public FragmentManager ChildFragmentManager => childManager ?? (childManager = new FragmentManager(this));
        public Fragment ParentFragment => Manager?.Parent;
        public View View { get; private set; }
        public string Tag { get; internal set; }
        public bool IsHidden { get; internal set; }
        public bool RetainInstance { get; set; }
        public Bundle Arguments { get; set; }
        public bool UserVisibleHint { get; set; } = true;

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnHiddenChanged(bool hidden) { }

        /// <summary>One lifecycle step up (to State + 1) or down (to State - 1); child fragments follow.</summary>
        internal virtual void StepUp(ViewGroup container)
        {
            switch (State)
            {
                case Initializing:
                    OnAttach(Activity);
                    // This stub never keeps saved state. OnCreate, OnCreateView, OnViewCreated and
                    // OnActivityCreated always get a null bundle, even where Android would pass
                    // the state saved before the fragment was recreated.
                    OnCreate(null);
                    break;
                case Created:
                    View = OnCreateView(LayoutInflater.From(Activity), container, null);
                    if (View != null)
                    {
                        OnViewCreated(View, null);
                        if (IsHidden) View.Visibility = ViewStates.Gone;
                        container?.AddView(View);
                    }
                    OnActivityCreated(null);
                    break;
                case ActivityCreated: OnStart(); break;
                case Started: OnResume(); break;
            }
            State++;
            childManager?.DispatchState(State);
        }

        internal virtual void StepDown()
        {
            childManager?.DispatchState(State - 1);
            switch (State)
            {
                case Resumed: OnPause(); break;
                case Started: OnStop(); break;
                case ActivityCreated:
                    OnDestroyView();
                    (View?.Parent as ViewGroup)?.RemoveView(View);
                    View = null;
                    break;
                case Created:
                    OnDestroy();
                    OnDetach();
                    break;
            }
            State--;
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager fragments;
        public FragmentActivity() { }
        public FragmentManager SupportFragmentManager => fragments ?? (fragments = new FragmentManager(this));
        internal override void HostState(int fragmentState) => fragments?.DispatchState(fragmentState);

        /// <summary>Pops the fragment back stack if it has entries, else finishes.</summary>
        public override void OnBackPressed()
        {
            if (SupportFragmentManager.PopBackStackImmediate()) return;
            base.OnBackPressed();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly List<Fragment> added = new List<Fragment>();
        readonly List<Fragment> removing = new List<Fragment>();
        readonly List<List<Op>> backStack = new List<List<Op>>();
        readonly List<FragmentTransaction> pending = new List<FragmentTransaction>();
        int hostState;

        internal FragmentManager(FragmentActivity host) { this.host = host; }
        internal FragmentManager(Fragment parent) { Parent = parent; hostState = parent.State; }

        internal FragmentActivity Host => Parent?.Activity ?? host;
        readonly FragmentActivity host;
        internal Fragment Parent { get; }

        internal enum Cmd { Add, Remove, Show, Hide }
        internal sealed class Op { public Cmd Cmd; public Fragment Fragment; public int ContainerId; public string Tag; public bool ReplaceContainer; }

        public int BackStackEntryCount => backStack.Count;
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>Undoes the last back-stack transaction after the current UI-thread work.</summary>
        public void PopBackStack() => UiThread.Post(() => PopBackStackImmediate());

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (backStack.Count == 0) return false;
            var ops = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            foreach (var op in ops) op.Fragment.BackStackNesting--;
            for (int i = ops.Count - 1; i >= 0; i--)
                Apply(new Op { Cmd = ops[i].Cmd == Cmd.Add ? Cmd.Remove : ops[i].Cmd == Cmd.Remove ? Cmd.Add : ops[i].Cmd == Cmd.Show ? Cmd.Hide : Cmd.Show, Fragment = ops[i].Fragment });
            SyncStates();
            return true;
        }

        public bool ExecutePendingTransactions()
        {
            bool any = false;
            while (pending.Count > 0)
            {
                var t = pending[0];
                pending.RemoveAt(0);
                Execute(t);
                any = true;
            }
            return any;
        }

        internal void Enqueue(FragmentTransaction t)
        {
            pending.Add(t);
            UiThread.Post(() => ExecutePendingTransactions());
        }

        internal void ExecuteNow(FragmentTransaction t)
        {
            ExecutePendingTransactions();
            Execute(t);
        }

        void Execute(FragmentTransaction t)
        {
            var done = new List<Op>();
            foreach (var op in t.Ops)
            {
                if (op.Fragment == null) throw new Java.Lang.Exception("Attempt to use a null fragment in a transaction");
                if (op.Cmd == Cmd.Add && op.ReplaceContainer)
                    foreach (var old in added.Where(f => f.ContainerId == op.ContainerId && f != op.Fragment).ToList())
                        done.Add(Apply(new Op { Cmd = Cmd.Remove, Fragment = old }));
                if (op.Cmd == Cmd.Add) { op.Fragment.ContainerId = op.ContainerId; if (op.Tag != null) op.Fragment.Tag = op.Tag; }
                done.Add(Apply(op));
            }
            if (t.BackStackName != null || t.ToBackStack)
            {
                foreach (var op in done) op.Fragment.BackStackNesting++;
                backStack.Add(done);
            }
            SyncStates();
        }

        Op Apply(Op op)
        {
            var f = op.Fragment;
            switch (op.Cmd)
            {
                case Cmd.Add:
                    if (added.Contains(f)) throw new Java.Lang.Exception("Fragment already added: " + f.GetType().Name);
                    removing.Remove(f);
                    added.Add(f);
                    f.Manager = this;
                    break;
                case Cmd.Remove:
                    if (added.Remove(f)) removing.Add(f);
                    break;
                case Cmd.Show:
                case Cmd.Hide:
                    bool hide = op.Cmd == Cmd.Hide;
                    if (f.IsHidden != hide)
                    {
                        f.IsHidden = hide;
                        if (f.View != null) f.View.Visibility = hide ? ViewStates.Gone : ViewStates.Visible;
                        f.OnHiddenChanged(hide);
                    }
                    break;
            }
            return op;
        }

        internal void DispatchState(int state)
        {
            ExecutePendingTransactions();
            hostState = state;
            SyncStates();
        }

        /// <summary>Added fragments go to the host's state; removed ones to Created (kept on the back stack) or are destroyed.</summary>
        void SyncStates()
        {
            foreach (var f in added.ToList()) MoveTo(f, hostState);
            foreach (var f in removing.ToList())
            {
                MoveTo(f, f.BackStackNesting > 0 ? System.Math.Min(Fragment.Created, hostState) : Fragment.Initializing);
                if (f.State == Fragment.Initializing) { removing.Remove(f); if (f.Manager == this) f.Manager = null; }
            }
        }

        void MoveTo(Fragment f, int target)
        {
            while (f.State < target) f.StepUp(f.State == Fragment.Created ? Container(f) : null);
            while (f.State > target) f.StepDown();
        }

        ViewGroup Container(Fragment f)
        {
            if (f.ContainerId == 0) return null;
            var view = Parent != null ? Parent.View?.FindViewById(f.ContainerId) : Host.FindViewById(f.ContainerId);
            return view as ViewGroup ?? throw new Java.Lang.Exception("No view found for id 0x" + f.ContainerId.ToString("x") + " for fragment " + f.GetType().Name);
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        internal readonly List<FragmentManager.Op> Ops = new List<FragmentManager.Op>();
        internal string BackStackName;
        internal bool ToBackStack;
        bool committed;

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        FragmentTransaction Op(FragmentManager.Cmd cmd, Fragment f, int containerId = 0, string tag = null, bool replace = false)
        {
            Ops.Add(new FragmentManager.Op { Cmd = cmd, Fragment = f, ContainerId = containerId, Tag = tag, ReplaceContainer = replace });
            return this;
        }

        /// <summary>
        /// Only Add, Replace, Remove and AddToBackStack are offered here, while Android's
        /// FragmentTransaction also has Show, Hide, Attach, Detach and animation setters.
        /// </summary>
        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Op(FragmentManager.Cmd.Add, fragment, containerViewId);
        public FragmentTransaction Add(Fragment fragment, string tag) => Op(FragmentManager.Cmd.Add, fragment, 0, tag);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Op(FragmentManager.Cmd.Add, fragment, containerViewId, null, true);
        public FragmentTransaction Remove(Fragment fragment) => Op(FragmentManager.Cmd.Remove, fragment);
        public FragmentTransaction AddToBackStack(string name) { ToBackStack = true; BackStackName = name; return this; }

        public int Commit() { Check(); manager.Enqueue(this); return ToBackStack ? manager.BackStackEntryCount : -1; }
        /// <summary>
        /// No check for a saved activity state is made here, so Commit and CommitAllowingStateLoss
        /// act alike. Android's Commit throws IllegalStateException once the host has saved its
        /// state.
        /// </summary>
        public int CommitAllowingStateLoss() => Commit();
        public void CommitNow() { Check(); manager.ExecuteNow(this); }
        public void CommitNowAllowingStateLoss() => CommitNow();
        void Check() { if (committed) throw new Java.Lang.Exception("commit already called"); committed = true; }
    }

    /// <summary>Shows the dialog from OnCreateDialog while started; dismissing it removes the fragment.</summary>
    public class DialogFragment : Fragment
    {
        bool dismissed, viewDestroyed;

        public Android.App.Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;

        public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new Android.App.Dialog(Activity);
        public virtual void OnDismiss(IDialogInterface dialog) { if (!viewDestroyed) Dismiss(); }
        public virtual void OnCancel(IDialogInterface dialog) { }

        public virtual int Show(FragmentTransaction transaction, string tag)
        {
            dismissed = viewDestroyed = false;
            return transaction.Add(this, tag).Commit();
        }

        public virtual void Dismiss()
        {
            if (dismissed) return;
            dismissed = true;
            Dialog?.Dismiss();
            FragmentManager?.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        internal override void StepUp(ViewGroup container)
        {
            if (State == Created) Dialog = OnCreateDialog(null);
            base.StepUp(container);
            if (State == ActivityCreated && Dialog != null)
            {
                if (View != null) Dialog.SetContentView(View);
                Dialog.SetCancelable(Cancelable);
                Dialog.DismissEvent += (s, e) => OnDismiss(Dialog);
                Dialog.CancelEvent += (s, e) => OnCancel(Dialog);
            }
            if (State == Started) Dialog?.Show();
        }

        internal override void StepDown()
        {
            if (State == Started) Dialog?.Hide();
            if (State == ActivityCreated && Dialog != null)
            {
                viewDestroyed = true;
                Dialog.Dismiss();
                Dialog = null;
            }
            base.StepDown();
        }
    }

    public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager manager;
        readonly List<Fragment> fragments = new List<Fragment>();
        FragmentTransaction current;
        Fragment primary;

        public FragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) { }
        public FragmentStatePagerAdapter(FragmentManager fm) { manager = fm; }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (position < fragments.Count && fragments[position] != null) return fragments[position];
            current = current ?? manager.BeginTransaction();
            var f = GetItem(position);
            while (fragments.Count <= position) fragments.Add(null);
            fragments[position] = f;
            f.UserVisibleHint = false;
            current.Add(container.Id, f);
            return f;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            current = current ?? manager.BeginTransaction();
            // The page's fragment is dropped without saving its state. Android's
            // FragmentStatePagerAdapter saves that state and restores it into the fragment made
            // when the page comes back. Here GetItem's fragment always starts fresh.
            if (position < fragments.Count) fragments[position] = null;
            current.Remove((Fragment)@object);
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var f = (Fragment)@object;
            if (f == primary) return;
            if (primary != null) primary.UserVisibleHint = false;
            if (f != null) f.UserVisibleHint = true;
            primary = f;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            current?.CommitNowAllowingStateLoss();
            current = null;
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }
}

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);
        /// <summary>
        /// Both defaults throw Java.Lang.Exception with Android's message, where Android throws
        /// UnsupportedOperationException.
        /// </summary>
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new Java.Lang.Exception("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new Java.Lang.Exception("Required method destroyItem was not overridden");
        public virtual void StartUpdate(ViewGroup container) { }
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual void FinishUpdate(ViewGroup container) { }
        public virtual ICharSequence GetPageTitleFormatted(int position) => null;
    }

    /// <summary>Keeps the pages within OffscreenPageLimit of the current one as children (made on the next UI-thread turn).</summary>
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int current;
        bool populatePending;
        readonly SortedDictionary<int, Java.Lang.Object> items = new SortedDictionary<int, Java.Lang.Object>();
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageScrollStateChanged(int state);
            void OnPageSelected(int position);
        }

        public interface IPageTransformer : IJavaObject
        {
            void TransformPage(View page, float position);
        }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.StartUpdate(this);
                    foreach (var kv in items) adapter.DestroyItem(this, kv.Key, kv.Value);
                    adapter.FinishUpdate(this);
                    items.Clear();
                }
                adapter = value;
                current = 0;
                RequestPopulate();
            }
        }

        public int OffscreenPageLimit { get; set; } = 1;

        /// <summary>
        /// smoothScroll is ignored, so the page changes with no animation, and listeners never hear
        /// OnPageScrollStateChanged in this stub.
        /// </summary>
        public virtual void SetCurrentItem(int item, bool smoothScroll) => SetCurrentItemInternal(item);

        void SetCurrentItemInternal(int item)
        {
            if (adapter == null || adapter.Count == 0) return;
            item = System.Math.Max(0, System.Math.Min(item, adapter.Count - 1));
            bool changed = item != current;
            current = item;
            RequestPopulate();
            if (changed) foreach (var l in listeners.ToList()) l.OnPageSelected(item);
            OnPageScrolled(item, 0, 0);
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

        protected virtual void OnPageScrolled(int position, float offset, int offsetPixels)
        {
            foreach (var l in listeners.ToList()) l.OnPageScrolled(position, offset, offsetPixels);
        }

        /// <summary>
        /// This stub has no swiping. Touches are consumed without moving between pages and drags
        /// are never intercepted. Key events such as DPAD left or right are not handled either,
        /// unlike Android's ViewPager, which pages on all of these.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e) => adapter != null && adapter.Count > 0;
        public override bool OnInterceptTouchEvent(MotionEvent ev) => false;
        public override bool CanScrollHorizontally(int direction) => adapter != null && (direction < 0 ? current > 0 : current < adapter.Count - 1);
        public virtual bool ExecuteKeyEvent(KeyEvent e) => false;

        /// <summary>Device hook: whether a child is the current page.</summary>
        public bool IsCurrentPage(View child) => adapter != null && items.TryGetValue(current, out var o) && adapter.IsViewFromObject(child, o);

        void RequestPopulate()
        {
            if (populatePending) return;
            populatePending = true;
            UiThread.Post(() => { populatePending = false; Populate(); });
        }

        void Populate()
        {
            if (adapter == null) return;
            int count = adapter.Count;
            current = System.Math.Max(0, System.Math.Min(current, count - 1));
            int lo = current - OffscreenPageLimit, hi = current + OffscreenPageLimit;
            adapter.StartUpdate(this);
            foreach (var kv in items.ToList())
                if (kv.Key < lo || kv.Key > hi || kv.Key >= count) { adapter.DestroyItem(this, kv.Key, kv.Value); items.Remove(kv.Key); }
            for (int p = System.Math.Max(0, lo); p <= hi && p < count; p++)
                if (!items.ContainsKey(p)) items[p] = adapter.InstantiateItem(this, p);
            if (items.TryGetValue(current, out var primary)) adapter.SetPrimaryItem(this, current, primary);
            adapter.FinishUpdate(this);
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
#pragma warning disable CS0067 // raised by a pull-down gesture, which the stand-in has none of
        public event EventHandler Refresh;
#pragma warning restore CS0067
        /// <summary>
        /// Setting Refreshing only stores the value here, and no progress indicator is shown as in
        /// Android.
        /// </summary>
        public virtual bool Refreshing { get; set; }
        public int[] ColorSchemeResources { get; private set; }
        public virtual void SetColorSchemeResources(params int[] colorResIds) => ColorSchemeResources = colorResIds;
    }
}

namespace Android.Support.V7.Widget
{
    using View = Android.Views.View;

    /// <summary>Holds one row (ViewHolder.ItemView) per adapter item as children, made and bound on the next UI-thread turn after the adapter or layout manager is set or the data changes.</summary>
    public class RecyclerView : ViewGroup
    {
        Adapter adapter;
        LayoutManager layout;
        bool layoutPending, computingLayout;
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public const int NoPosition = -1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateSettling = 2;

        public abstract class ViewHolder : Java.Lang.Object
        {
            internal int position = -1;
            public ViewHolder(Android.Views.View itemView) { ItemView = itemView ?? throw new Java.Lang.Exception("itemView may not be null"); }
            public Android.Views.View ItemView { get; }
            public int Position => position;
            public int AdapterPosition => position;
            public int ItemViewType { get; internal set; }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Attached = new List<RecyclerView>();
            public abstract int ItemCount { get; }
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public virtual int GetItemViewType(int position) => 0;
            public void NotifyDataSetChanged() => Attached.ToList().ForEach(r =>
            {
                if (r.computingLayout) throw new Java.Lang.Exception("Cannot call this method while RecyclerView is computing a layout or scrolling");
                r.RequestLayout();
            });
            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnViewRecycled(Java.Lang.Object holder) { }
            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder) { }
            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder) { }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView Recycler;
            internal int First;
            public int ItemCount => Recycler?.adapter?.ItemCount ?? 0;
            internal virtual int VisibleCount(int from) => ItemCount - from;
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }

        public virtual void SetAdapter(Adapter adapter)
        {
            if (this.adapter != null)
            {
                this.adapter.Attached.Remove(this);
                foreach (var h in holders) { RemoveView(h.ItemView); this.adapter.OnViewDetachedFromWindow(h); this.adapter.OnViewRecycled(h); }
                holders.Clear();
                this.adapter.OnDetachedFromRecyclerView(this);
            }
            this.adapter = adapter;
            if (adapter != null) { adapter.Attached.Add(this); adapter.OnAttachedToRecyclerView(this); }
            RequestLayout();
        }

        public virtual void SetLayoutManager(LayoutManager layout)
        {
            this.layout = layout;
            if (layout != null) layout.Recycler = this;
            RequestLayout();
        }

        public virtual void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);

        /// <summary>Brings the item into the visible range; listeners hear OnScrolled(0, 0) if the range moved.</summary>
        public virtual void ScrollToPosition(int position)
        {
            int old = layout?.First ?? 0;
            if (!MoveTo(position)) return;
            UiThread.Post(() => { if (layout != null && layout.First != old) scrollListeners.ToList().ForEach(l => l.OnScrolled(this, 0, 0)); });
        }

        public virtual void SmoothScrollToPosition(int position)
        {
            int old = layout?.First ?? 0;
            if (!MoveTo(position)) return;
            UiThread.Post(() =>
            {
                int delta = layout.First - old;
                bool horizontal = layout is LinearLayoutManager m && m.Orientation == LinearLayoutManager.Horizontal;
                foreach (var l in scrollListeners.ToList()) l.OnScrollStateChanged(this, ScrollStateSettling);
                // The delta here counts rows, not pixels, and comes in one call. Android reports
                // the animation's pixel offsets over several OnScrolled calls.
                if (delta != 0) foreach (var l in scrollListeners.ToList()) l.OnScrolled(this, horizontal ? delta : 0, horizontal ? 0 : delta);
                foreach (var l in scrollListeners.ToList()) l.OnScrollStateChanged(this, ScrollStateIdle);
            });
        }

        bool MoveTo(int position)
        {
            if (layout == null) return false;
            int count = layout.ItemCount;
            if (position < layout.First) layout.First = System.Math.Max(0, position);
            else if (position >= layout.First + layout.VisibleCount(layout.First))
            {
                int first = position;
                while (first > 0 && first - 1 + layout.VisibleCount(first - 1) > position) first--;
                layout.First = System.Math.Max(0, System.Math.Min(first, count - 1));
            }
            return true;
        }

        internal void RequestLayout()
        {
            if (layoutPending) return;
            layoutPending = true;
            UiThread.Post(() =>
            {
                layoutPending = false;
                computingLayout = true;
                try { LayoutRows(); } finally { computingLayout = false; }
            });
        }

        void LayoutRows()
        {
            if (adapter == null || layout == null) return;
            int count = adapter.ItemCount;
            // Every item gets its own holder and is bound on each layout, on screen or not.
            // Android's RecyclerView creates and binds only the rows in view and reuses recycled
            // holders for the rest.
            for (int i = 0; i < count; i++)
            {
                int type = adapter.GetItemViewType(i);
                var h = i < holders.Count ? holders[i] : null;
                if (h == null || h.ItemViewType != type)
                {
                    if (h != null) { RemoveView(h.ItemView); adapter.OnViewDetachedFromWindow(h); adapter.OnViewRecycled(h); }
                    h = adapter.OnCreateViewHolder(this, type);
                    h.ItemViewType = type;
                    if (i < holders.Count) holders[i] = h; else holders.Add(h);
                    if (h.ItemView.Parent != null) throw new Java.Lang.Exception("ViewHolder views must not be attached when created.");
                    AddView(h.ItemView, i);
                    adapter.OnViewAttachedToWindow(h);
                }
                h.position = i;
                adapter.OnBindViewHolder(h, i);
            }
            for (int i = holders.Count - 1; i >= count; i--)
            {
                RemoveView(holders[i].ItemView);
                adapter.OnViewDetachedFromWindow(holders[i]);
                adapter.OnViewRecycled(holders[i]);
                holders[i].position = -1;
                holders.RemoveAt(i);
            }
            layout.First = System.Math.Max(0, System.Math.Min(layout.First, count - 1));
        }

        internal override bool StacksVertically => !(layout is LinearLayoutManager l) || l.Orientation == LinearLayoutManager.Vertical;
        internal override bool StacksHorizontally => !StacksVertically;
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }

        public int Orientation { get; set; }
        /// <summary>
        /// ReverseLayout is stored but never read in this stub, so rows are never laid out in
        /// reverse, as Android does when it is true.
        /// </summary>
        public bool ReverseLayout { get; set; }

        /// <summary>How many rows from 'from' fit in the list's width (horizontal) or height (vertical); rows of no known size all fit.</summary>
        internal override int VisibleCount(int from)
        {
            var r = Recycler;
            if (r == null) return 0;
            int room = Orientation == Horizontal ? r.Width : r.Height, n = 0;
            for (int i = from; i < r.ChildCount; i++, n++)
            {
                var c = r.GetChildAt(i);
                int size = Orientation == Horizontal ? c.LayoutParameters?.Width ?? -1 : c.LayoutParameters?.Height ?? -1;
                // Rows are not measured here. Only fixed LayoutParameters sizes count, so with
                // wrap-content or match-parent rows every row from 'from' onward counts as
                // visible. Android instead uses the laid-out positions of the children.
                if (size <= 0) return ItemCount - from;
                if (room <= 0 && n > 0) break;
                room -= size;
            }
            return System.Math.Max(n, System.Math.Min(1, ItemCount - from));
        }

        public int FindFirstVisibleItemPosition() => ItemCount == 0 ? -1 : First;
        public int FindLastVisibleItemPosition() => ItemCount == 0 ? -1 : System.Math.Min(ItemCount, First + VisibleCount(First)) - 1;
    }
}

namespace Android.Support.V7.App { internal static class Placeholder { } }
namespace Android.Support.V7.View.Menu { internal static class Placeholder { } }
namespace Android.Support.Design.Internal { internal static class Placeholder { } }

namespace Android.Support.Design.Widget
{
    /// <summary>One tab per page of a ViewPager (its title, or a custom view); a tab tap selects its page.</summary>
    public class TabLayout : Android.Widget.LinearLayout
    {
        readonly List<Tab> tabs = new List<Tab>();
        Android.Support.V4.View.ViewPager pager;

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int TabCount => tabs.Count;
        public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;

        /// <summary>
        /// Tabs are built once from the adapter as it is at this call. Unlike Android, later
        /// adapter changes and page changes don't rebuild or reselect them, and no tab is ever
        /// marked selected.
        /// </summary>
        public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager)
        {
            pager = viewPager;
            RemoveAllViews();
            tabs.Clear();
            for (int i = 0; i < (pager.Adapter?.Count ?? 0); i++)
            {
                var tab = new Tab(this, i);
                tab.Text = pager.Adapter.GetPageTitleFormatted(i)?.ToString();
                tabs.Add(tab);
                AddView(tab.View);
            }
        }

        public sealed class Tab : Java.Lang.Object
        {
            readonly TabLayout parent;
            readonly Android.Widget.TextView title;
            internal readonly Android.Widget.LinearLayout View;

            internal Tab(TabLayout parent, int position)
            {
                this.parent = parent;
                Position = position;
                View = new Android.Widget.LinearLayout(parent.Context);
                View.AddView(title = new Android.Widget.TextView(parent.Context));
                View.Click += (s, e) => Select();
            }

            public int Position { get; }
            public string Text { get => title.Text; set => title.Text = value; }
            public Android.Views.View CustomView { get; private set; }

            public Tab SetCustomView(Android.Views.View view)
            {
                View.RemoveAllViews();
                View.AddView(CustomView = view);
                return this;
            }

            /// <summary>
            /// This only moves the pager. Android's Tab.Select also marks the tab selected and
            /// notifies tab-selected listeners, which this stub has none of.
            /// </summary>
            public void Select() => parent.pager?.SetCurrentItem(Position, true);
        }
    }
}
