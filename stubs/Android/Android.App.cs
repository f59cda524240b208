// Stand-in for Android.App of Mono.Android: the Application, activities with Android's lifecycle
// order on the UI thread (Android.OS.UiThread), a static stack of running activities, the action
// bar, dialogs (AlertDialog builds real buttons that call their handlers), and the [Activity] /
// [Application] attributes.
// Hooks for a device program (not Android API): here Application.ResourcesPath / FilesPath /
// AppAssembly, Application.Start, Application.PressBack, Activity.Running / Top / MailApp,
// Dialog.Showing;
// elsewhere Android.OS.UiThread, View.Tap, WebView.FollowLink, SignaturePadView.AddStroke,
// ViewPager.IsCurrentPage, ConnectivityManager.Connected, Resources.DisplayMetrics (screen size).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using SupportFragment = Android.Support.V4.App.Fragment;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public class Application : ContextWrapper
    {
        /// <summary>Device setting: the app's Resources folder (holding layout/ and values/).</summary>
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>Device setting: the app's files folder (Context.FilesDir); preferences go beside it.</summary>
        public static string FilesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "files");
        /// <summary>Device setting: the app's assembly (its Resource class and activities); Start sets it.</summary>
        public static Assembly AppAssembly { get; set; }

        internal static Application Current;
        readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application() { }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }

        /// <summary>The running application (a plain one if none was started).</summary>
        public static Context Context => Current ?? (Current = new Application());

        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Add(callback);
        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Remove(callback);
        internal static void Dispatch(Action<IActivityLifecycleCallbacks> call) { foreach (var c in Current?.callbacks.ToList() ?? new List<IActivityLifecycleCallbacks>()) call(c); }

        /// <summary>
        /// Device hook, a launcher tap: on the UI thread creates the app's [Application] class (by its
        /// (IntPtr, JniHandleOwnership) constructor, else its default one) and runs OnCreate, then
        /// opens the [Activity(MainLauncher = true)] class; wait with UiThread.WaitIdle.
        /// </summary>
        public static Application Start(Assembly appAssembly)
        {
            AppAssembly = appAssembly;
            var types = appAssembly.GetTypes();
            var appType = types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false)) ?? typeof(Application);
            var launcher = types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            UiThread.Run(() =>
            {
                var ctor = appType.GetConstructor(new[] { typeof(IntPtr), typeof(JniHandleOwnership) });
                Current = ctor != null ? (Application)ctor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }) : (Application)Activator.CreateInstance(appType);
                Current.OnCreate();
            });
            if (launcher != null) Activity.Launch(new Intent(Current, launcher) { Action = Intent.ActionMain });
            return Current;
        }

        /// <summary>Device hook, the Back key: the top activity's top dialog's OnBackPressed if one shows, else the activity's.</summary>
        public static void PressBack() => UiThread.Run(() =>
        {
            var dialog = Dialog.Showing.LastOrDefault(d => d.Context == Activity.Top);
            if (dialog != null) dialog.OnBackPressed();
            else Activity.Top?.OnBackPressed();
        });
    }

    public class Activity : ContextWrapper
    {
        static readonly List<Activity> stack = new List<Activity>();
        const int Destroyed = -1, Created = 1, Started = 2, Resumed = 3;
        int state;
        ActionBar actionBar;
        FragmentManager fragmentManager;

        public Activity() { Window = new Window(this); }

        /// <summary>Device hook: the activities not yet destroyed, the top one last.</summary>
        public static IReadOnlyList<Activity> Running { get { lock (stack) return stack.ToList(); } }
        public static Activity Top => Running.LastOrDefault();

        public virtual Intent Intent { get; set; }
        public virtual Window Window { get; }
        public virtual ActionBar ActionBar => actionBar ?? (actionBar = new ActionBar(this));
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual FragmentManager FragmentManager => fragmentManager ?? (fragmentManager = new FragmentManager(this));
        public bool IsFinishing { get; private set; }

        public virtual void SetContentView(int layoutResID)
        {
            Window.ContentParent.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Window.ContentParent, true);
        }

        public View FindViewById(int id) => Window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void RunOnUiThread(Action action) { if (UiThread.IsCurrent) action(); else UiThread.Post(action); }

        protected virtual void OnCreate(Bundle savedInstanceState) => Application.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        protected virtual void OnStart() => Application.Dispatch(c => c.OnActivityStarted(this));
        protected virtual void OnRestart() { }
        protected virtual void OnResume() => Application.Dispatch(c => c.OnActivityResumed(this));
        protected virtual void OnPause() => Application.Dispatch(c => c.OnActivityPaused(this));
        protected virtual void OnStop() => Application.Dispatch(c => c.OnActivityStopped(this));
        protected virtual void OnDestroy() => Application.Dispatch(c => c.OnActivityDestroyed(this));

        public virtual void OnBackPressed() => Finish();

        /// <summary>Closes the activity after the current UI-thread work, in Android's order (see Launch).</summary>
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            UiThread.Post(Teardown);
        }

        /// <summary>The activity's fragments follow it (FragmentActivity): 0 gone, 1 created, 2 activity created, 3 started, 4 resumed.</summary>
        internal virtual void HostState(int fragmentState) { }

        /// <summary>Device hook: the mail app, handed each ActionSend intent of type message/rfc822.</summary>
        public static Action<Intent> MailApp { get; set; }

        /// <summary>On the UI thread: A.OnPause, B.OnCreate, B.OnStart, B.OnResume, A.OnStop (a mail goes to MailApp).</summary>
        internal static void Launch(Intent intent)
        {
            if (MailApp != null && intent?.Action == Intent.ActionSend && intent.Type == "message/rfc822")
            {
                MailApp(intent);
                return;
            }
            if (intent?.ComponentType == null || !typeof(Activity).IsAssignableFrom(intent.ComponentType))
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            UiThread.Post(() =>
            {
                var previous = Top;
                if (previous?.state == Resumed) previous.Pause();
                var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
                activity.Intent = intent;
                lock (stack) stack.Add(activity);
                activity.state = Created;
                activity.OnCreate(null);
                activity.HostState(SupportFragment.Created);
                if (activity.IsFinishing) return;
                activity.Start();
                if (activity.IsFinishing) return;
                activity.Resume();
                if (previous != null && previous.state == Started) previous.Stop();
            });
        }

        void Start() { state = Started; OnStart(); HostState(SupportFragment.ActivityCreated); HostState(SupportFragment.Started); }
        void Resume() { state = Resumed; OnResume(); HostState(SupportFragment.Resumed); }
        void Pause() { state = Started; OnPause(); HostState(SupportFragment.Started); }
        void Stop() { state = Created; OnStop(); HostState(SupportFragment.ActivityCreated); }

        /// <summary>B.OnPause, then (if B was on top) A.OnRestart/OnStart/OnResume, then B.OnStop, B.OnDestroy.</summary>
        void Teardown()
        {
            if (state == Destroyed) return;
            bool wasTop = Top == this;
            if (state == Resumed) Pause();
            lock (stack) stack.Remove(this);
            var below = wasTop ? Top : null;
            if (below != null && !below.IsFinishing)
            {
                if (below.state == Created) { below.OnRestart(); below.Start(); }
                if (below.state == Started) below.Resume();
            }
            if (state == Started) Stop();
            foreach (var d in Dialog.Showing.Where(d => d.Context == this)) d.Dismiss();
            HostState(SupportFragment.Initializing);
            state = Destroyed;
            OnDestroy();
        }
    }

    /// <summary>Shows a custom view in a Toolbar at the top of the activity's window.</summary>
    public class ActionBar : Java.Lang.Object
    {
        readonly Activity activity;
        Toolbar bar;

        internal ActionBar(Activity activity) { this.activity = activity; }

        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }

        public View CustomView { get; private set; }
        public bool DisplayShowHomeEnabled { get; private set; } = true;
        public bool DisplayShowTitleEnabled { get; private set; } = true;
        public bool DisplayShowCustomEnabled { get; private set; }

        public virtual void SetCustomView(View view, LayoutParams layoutParams)
        {
            if (bar == null)
            {
                bar = new Toolbar(activity) { Visibility = DisplayShowCustomEnabled ? ViewStates.Visible : ViewStates.Gone };
                ((ViewGroup)activity.Window.DecorView).AddView(bar, 0);
            }
            bar.RemoveAllViews();
            bar.AddView(view, layoutParams);
            CustomView = view;
        }

        /// <summary>
        /// This only records the flag and changes no view in this stub, unlike Android, where
        /// hiding home removes the home icon from the action bar. The same holds for
        /// SetDisplayShowTitleEnabled.
        /// </summary>
        public virtual void SetDisplayShowHomeEnabled(bool showHome) => DisplayShowHomeEnabled = showHome;
        public virtual void SetDisplayShowTitleEnabled(bool showTitle) => DisplayShowTitleEnabled = showTitle;
        public virtual void SetDisplayShowCustomEnabled(bool showCustom)
        {
            DisplayShowCustomEnabled = showCustom;
            if (bar != null) bar.Visibility = showCustom ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    /// <summary>A window over the activity; while shown it is in Dialog.Showing (its views: Window.DecorView).</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        static readonly List<Dialog> showing = new List<Dialog>();
        bool created;
        TextView titleView;

        public Dialog(Context context) { Context = context; Window = new Window(context); }

        /// <summary>Device hook: the dialogs now shown, the top one last.</summary>
        public static IReadOnlyList<Dialog> Showing { get { lock (showing) return showing.ToList(); } }

        public Context Context { get; }
        public Window Window { get; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public string Title { get; private set; }

        public event EventHandler ShowEvent;
        public event EventHandler CancelEvent;
        public event EventHandler DismissEvent;

        public void SetContentView(int layoutResID)
        {
            Window.ContentParent.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResID, Window.ContentParent, true);
        }

        public void SetContentView(View view)
        {
            Window.ContentParent.RemoveAllViews();
            Window.ContentParent.AddView(view);
        }

        public View FindViewById(int id) => Window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public void SetCancelable(bool flag) => Cancelable = flag;

        public virtual void SetTitle(string title)
        {
            Title = title;
            if (titleView != null) titleView.Text = title;
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        public void Show()
        {
            if (IsShowing) return;
            if (!created)
            {
                created = true;
                OnCreate(null);
                if (Title != null && !Window.HasFeature(WindowFeatures.NoTitle))
                    ((ViewGroup)Window.DecorView).AddView(titleView = new TextView(Context) { Id = Android.Resource.Id.Title, Text = Title }, 0);
            }
            IsShowing = true;
            lock (showing) showing.Add(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        internal void Hide()
        {
            IsShowing = false;
            lock (showing) showing.Remove(this);
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            Hide();
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel()
        {
            if (IsShowing) CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }
    }

    /// <summary>Its title, message and buttons become views (ids android.R.id message, button1-3); a button runs its handler, then dismisses.</summary>
    public class AlertDialog : Dialog
    {
        string message;
        TextView messageView;
        readonly (string text, EventHandler<DialogClickEventArgs> handler)[] buttons = new (string, EventHandler<DialogClickEventArgs>)[3];

        protected AlertDialog(Context context) : base(context) { }

        public void SetMessage(string message)
        {
            this.message = message;
            if (messageView != null) messageView.Text = message;
        }

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => buttons[0] = (text, handler);
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => buttons[1] = (text, handler);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            var content = (ViewGroup)Window.FindViewById(Android.Resource.Id.Content);
            if (message != null) content.AddView(messageView = new TextView(Context) { Id = Android.Resource.Id.Message, Text = message });
            var ids = new[] { Android.Resource.Id.Button1, Android.Resource.Id.Button2, Android.Resource.Id.Button3 };
            for (int i = 0; i < 3; i++)
            {
                if (buttons[i].text == null) continue;
                var b = buttons[i];
                int which = -1 - i;
                var button = new Button(Context) { Id = ids[i], Text = b.text };
                button.Click += (s, e) => { b.handler?.Invoke(this, new DialogClickEventArgs(which)); Dismiss(); };
                ((ViewGroup)Window.DecorView).AddView(button);
            }
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public AlertDialog.Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public AlertDialog.Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public AlertDialog.Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public AlertDialog.Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(text, handler); return this; }
            public AlertDialog.Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton2(text, handler); return this; }
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    /// <summary>A busy message (title and message, no buttons).</summary>
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public static ProgressDialog Show(Context context, string title, string message)
        {
            var d = new ProgressDialog(context);
            d.SetTitle(title);
            d.SetMessage(message);
            // This dialog stays cancelable, so Back cancels it in this stub, unlike Android's
            // ProgressDialog.show(context, title, message), which makes the dialog not cancelable.
            d.Show();
            return d;
        }
    }

    /// <summary>
    /// A framework (non-support) fragment: added to a container of its activity's window, it makes
    /// its view and is told the activity is created; hidden, shown and removed at commit.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        public string Tag { get; internal set; }
        public bool IsHidden { get; internal set; }
        public Activity Activity { get; internal set; }
        public Android.Content.Res.Resources Resources => Activity.Resources;
        internal View View;

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly List<Fragment> Added = new List<Fragment>();
        internal readonly Activity Host;
        internal FragmentManager(Activity host) { Host = host; }
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => Added.LastOrDefault(f => f.Tag == tag);
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            ops.Add(() =>
            {
                var container = manager.Host.FindViewById(containerViewId) as ViewGroup ?? throw new Java.Lang.Exception("No view found for id 0x" + containerViewId.ToString("x") + " for fragment " + fragment.GetType().Name);
                manager.Added.Add(fragment);
                fragment.Tag = tag;
                fragment.Activity = manager.Host;
                fragment.View = fragment.OnCreateView(LayoutInflater.From(manager.Host), container, null);
                if (fragment.View != null) container.AddView(fragment.View);
                SetHidden(fragment, fragment.IsHidden);
                // Only OnCreateView and OnActivityCreated run here, both at commit. Android also
                // calls onAttach and onCreate before the view is made, and onStart and onResume
                // afterward when the activity is started or resumed.
                fragment.OnActivityCreated(null);
            });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            ops.Add(() =>
            {
                // Removal calls no lifecycle method on the fragment in this stub, unlike Android,
                // which calls onDestroyView, onDestroy and onDetach as it removes the fragment.
                manager.Added.Remove(NotNull(fragment));
                (fragment.View?.Parent as ViewGroup)?.RemoveView(fragment.View);
                fragment.View = null;
            });
            return this;
        }

        public FragmentTransaction Show(Fragment fragment) { ops.Add(() => SetHidden(NotNull(fragment), false)); return this; }
        public FragmentTransaction Hide(Fragment fragment) { ops.Add(() => SetHidden(NotNull(fragment), true)); return this; }

        static void SetHidden(Fragment f, bool hidden)
        {
            f.IsHidden = hidden;
            if (f.View != null) f.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
        }

        static Fragment NotNull(Fragment f) => f ?? throw new Java.Lang.Exception("Attempt to use a null fragment in a transaction");
        /// <summary>
        /// Committing the same transaction twice runs its operations again in this stub, unlike
        /// Android, which throws IllegalStateException on the second commit.
        /// </summary>
        public int Commit() { UiThread.Post(() => ops.ForEach(op => op())); return -1; }
    }
}
