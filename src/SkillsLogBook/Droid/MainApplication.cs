/*
 * Sets up the Android application process: it points the core library's database at the app's
 * files folder, sends uncaught exceptions to CrashLogger, shows and hides the library's blocking
 * messages as the current activity's progress display, and starts the library's connectivity
 * checking. It registers itself for activity lifecycle callbacks so the current-activity plugin is
 * updated whenever an activity is created, started or resumed. Pausing an activity stops the
 * connectivity checker and resuming one starts it again.
 */
using System;

using Android.App;
using Android.Runtime;
using Android.Net;
using Android.OS;

using Xamarin.Forms;

namespace SkillsLogBook.Droid
{
	[Application]
	public class MainApplication : Application, Application.IActivityLifecycleCallbacks
	{
		public static ConnectivityManager connectivityManager;
		/// <summary>
		/// Constructor with a JNI handle that Xamarin.Android uses when Android creates the
		/// application object.
		/// </summary>
		public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public override void OnCreate()
		{
			base.OnCreate();

			// the library keeps its database in the app's files folder
			CARD.Skillsbook.Core.SkillsbookRepository.DatabaseFolder = FilesDir.AbsolutePath;

			// the library's log lines are kept in the store too
			var applicationLog = CARD.Skillsbook.Core.ApplicationLogClientManager.Instance;

			// an exception that nothing caught is reported through the crash logger
			AndroidEnvironment.UnhandledExceptionRaiser += (sender, e) => CrashLogger.getInstance().init(this, e.Exception.Message, e.Exception.StackTrace);

			// the library's blocking messages show as the app's progress display
			CARD.Skillsbook.Core.MessageManager.BlockingMessageShown += message =>
			{
				// The event may fire off the UI thread, so the progress display is shown through
				// RunOnUiThread on the current activity.
				var activity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
				activity.RunOnUiThread(() => CommonFunction.ShowProgress(activity, "", message));
			};
			CARD.Skillsbook.Core.MessageManager.Dismissed += messageType =>
			{
				// Dismissals of other message types are ignored; only a blocking HUD message
				// closes the progress bar.
				if (messageType == CARD.Skillsbook.Core.NotificationMessageType.BlockingHUDMessage)
					Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.RunOnUiThread(CommonFunction.DismissProgressBar);
			};

			// register for activity lifecycle callbacks
			RegisterActivityLifecycleCallbacks(this);

			// The "connectivity" name is the system service key for the ConnectivityManager.
			connectivityManager = (ConnectivityManager)GetSystemService("connectivity");

			// initialize connectivity checker
			CARD.Skillsbook.Core.SyncManager.InitializeConnectivityChecker(new MonoConnectivityChecker());
			// Marks the network as reachable before the first connection attempt below runs.
			CARD.Skillsbook.Core.SyncManager.SetReachability(true);

			// force connectivity checker
			CARD.Skillsbook.Core.SyncManager.TryConnectAsync(TimeSpan.FromSeconds(2));
		}

		public override void OnTerminate()
		{
			base.OnTerminate();
			// Removes this object's lifecycle callbacks registered in OnCreate.
			UnregisterActivityLifecycleCallbacks(this);
		}


		public void OnActivityCreated(Android.App.Activity activity, Android.OS.Bundle savedInstanceState)
		{
			Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivityDestroyed(Android.App.Activity activity)
		{
		}

		public void OnActivityPaused(Android.App.Activity activity)
		{
			CARD.Skillsbook.Core.SyncManager.StopConnectivityChecker();
		}

		public void OnActivityResumed(Android.App.Activity activity)
		{
			Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
			CARD.Skillsbook.Core.SyncManager.StartConnectivityChecker();
		}

		public void OnActivitySaveInstanceState(Android.App.Activity activity, Android.OS.Bundle outState)
		{
		}

		public void OnActivityStarted(Android.App.Activity activity)
		{
			Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivityStopped(Android.App.Activity activity)
		{
		}
	}
}
