/*
 * Builds a plain-text crash report from the app's package data, Android build properties, internal
 * storage sizes and a given error message and stack trace, then hands it to an email app through a
 * send intent. init stores the error details and the context, then calls collectDeviceInformation,
 * which gathers the values, formats the report, stores it in the static body field and starts the
 * email activity. If starting that activity throws a Java exception, the exception text is shown
 * as a toast instead. getInstance returns one shared instance, so each init call overwrites the
 * state left by the previous report.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.OS;
using Java.IO;
using Java.Lang;
using Java.Util;
using Android.App;
using Android.Telephony;
using System.IO;

namespace SkillsLogBook.Droid
{
	class CrashLogger
	{
		private string errorMsg = "";
		private string stackTrace = "";
		private string VersionName;
		private string PackageName;
		private string FilePath;
		private string PhoneModel;
		private string AndroidVersion;
		private string Board;
		private string Brand;
		private string CPU_ABI;
		private string Device;
		private string Display;
		private string FingerPrint;
		private string Host;
		private string ID;
		private string Manufacturer;
		private string Model;
		private string Product;
		private string Tags;
		private string Type;
		private string AppVersion;
		private string User;
		private long Time;
		public static string CRASH_LOG_MAIL_SUBJECT = " crash log";
		public static string CRASH_LOG_MAIL_BODY = "Following is the crash log info of the application.";
		Context context;
		static CrashLogger mCrashLogger;
		/// <summary>
		/// The three fields are set before collectDeviceInformation runs because it reads the
		/// context, the stack trace and the message while building and sending the report, all
		/// before this method returns.
		/// </summary>
		public void init(Context ctx, string error, string stackTrace)
		{
			this.stackTrace = stackTrace;
			context = ctx;
			errorMsg = error;
			collectDeviceInformation();
		}
		private void collectDeviceInformation()
		{
			// Appending an empty string turns a null property into an empty string, so a missing
			// value prints as blank in the report.
			PackageName = context.PackageName + "";
			PhoneModel = Android.OS.Build.Model + "";

			AndroidVersion = Android.OS.Build.VERSION.Release + "";
			Board = Android.OS.Build.Board + "";
			Brand = Android.OS.Build.Brand + "";
			CPU_ABI = Android.OS.Build.CpuAbi + "";
			Device = Android.OS.Build.Device + "";
			Display = Android.OS.Build.Display + "";
			FingerPrint = Android.OS.Build.Fingerprint + "";
			Host = Android.OS.Build.Host + "";
			ID = Android.OS.Build.Id + "";
			Manufacturer = Android.OS.Build.Manufacturer + "";
			Model = Android.OS.Build.Model + "";
			Product = Android.OS.Build.Product + "";
			Tags = Android.OS.Build.Tags + "";
			Time = Android.OS.Build.Time;
			Type = Android.OS.Build.Type + "";
			User = Android.OS.Build.User + "";
			// Flags of 0 request only basic package data; the version name read here is printed
			// twice, as Version and as Application Version.
			AppVersion = this.context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName + "";
			VersionName = AppVersion;

			StringBuffer CrashInfo = new StringBuffer();
			CrashInfo.Append("Error Report collected on : " + System.DateTime.Now.ToString("dd/MMM/yyyy"));
			CrashInfo.Append("\n\nCrash Info :\n--------------\n\n");
			CrashInfo.Append("Version : " + VersionName);
			CrashInfo.Append("\n");
			CrashInfo.Append("Package : " + PackageName);
			CrashInfo.Append("\n");
			CrashInfo.Append("FilePath : " + FilePath);
			CrashInfo.Append("\n");
			CrashInfo.Append("Phone Model" + PhoneModel);
			CrashInfo.Append("\n");
			CrashInfo.Append("Android Version : " + AndroidVersion);
			CrashInfo.Append("\n");
			CrashInfo.Append("Board : " + Board);
			CrashInfo.Append("\n");
			CrashInfo.Append("Brand : " + Brand);
			CrashInfo.Append("\n");
			CrashInfo.Append("CPU ABI : " + CPU_ABI);
			CrashInfo.Append("\n");
			CrashInfo.Append("Device : " + Device);
			CrashInfo.Append("\n");
			CrashInfo.Append("Display : " + Display);
			CrashInfo.Append("\n");
			CrashInfo.Append("Finger Print : " + FingerPrint);
			CrashInfo.Append("\n");
			CrashInfo.Append("Host : " + Host);
			CrashInfo.Append("\n");
			CrashInfo.Append("ID : " + ID);
			CrashInfo.Append("\n");
			CrashInfo.Append("Manufacturer : " + Manufacturer);
			CrashInfo.Append("\n");
			CrashInfo.Append("Model : " + Model);
			CrashInfo.Append("\n");
			CrashInfo.Append("Product : " + Product);
			CrashInfo.Append("\n");
			CrashInfo.Append("Tags : " + Tags);
			CrashInfo.Append("\n");
			CrashInfo.Append("Time : " + Time.ToString());
			CrashInfo.Append("\n");
			CrashInfo.Append("Type : " + Type);
			CrashInfo.Append("\n");
			CrashInfo.Append("User : " + User);
			CrashInfo.Append("\n");
			// Both memory figures are byte counts from the data partition, computed at the moment
			// the report is built.
			CrashInfo.Append("Total Internal memory : " + getTotalInternalMemorySize());
			CrashInfo.Append("\n");
			CrashInfo.Append("Available Internal memory : " + getAvailableInternalMemorySize());
			CrashInfo.Append("\n");
			CrashInfo.Append("Application Version : " + AppVersion);
			CrashInfo.Append("\n");
			CrashInfo.Append("\n\n Stack: \n-------\n");
			CrashInfo.Append(stackTrace);
			CrashInfo.Append("\nCause:\n------- \n");
			CrashInfo.Append(errorMsg);
			CrashInfo.Append("****  End of Report ***");
			// Replaces the public static body text, so after the first report this field holds the
			// latest report rather than its starting sentence.
			CRASH_LOG_MAIL_BODY = CrashInfo.ToString();

			try
			{
				Intent emailIntent = new Intent(Intent.ActionSend);
				// Recipients, subject and body go into the standard extras that email apps read to
				// prefill a message.
				emailIntent.PutExtra(Intent.ExtraEmail, new string[] { "developer.one@mail.example", "developer.two@mail.example" });
				emailIntent.PutExtra(Intent.ExtraSubject, CRASH_LOG_MAIL_SUBJECT);
				emailIntent.PutExtra(Intent.ExtraText, CRASH_LOG_MAIL_BODY);
				// The message/rfc822 type asks Android for apps that handle email messages.
				emailIntent.SetType("message/rfc822");
				context.StartActivity(emailIntent);
			}

			catch (Java.Lang.Exception e)
			{
				// Only Java.Lang.Exception is caught here; the application context is used for the
				// toast, and its text is the exception's string form.
				Toast.MakeText(Android.App.Application.Context, "" + e, ToastLength.Long).Show();
			}
		}

		/// <summary>
		/// Multiplies the blocks free for apps on the data partition by the block size, for example
		/// 1000 free blocks of 4096 bytes give 4096000 bytes.
		/// </summary>
		public long getAvailableInternalMemorySize()
		{
			Java.IO.File path = Android.OS.Environment.DataDirectory;
			StatFs stat = new StatFs(path.Path);
			long blockSize = stat.BlockSize;
			long availableBlocks = stat.AvailableBlocks;
			return availableBlocks * blockSize;
		}
		/// <summary>
		/// Same calculation as the available size but over every block on the partition, for
		/// example 2000 blocks of 4096 bytes give 8192000 bytes.
		/// </summary>
		public long getTotalInternalMemorySize()
		{
			Java.IO.File path = Android.OS.Environment.DataDirectory;
			StatFs stat = new StatFs(path.Path);
			long blockSize = stat.BlockSize;
			long totalBlocks = stat.BlockCount;
			return totalBlocks * blockSize;
		}

		/// <summary>
		/// Creates the instance on the first call and returns that same instance on every later
		/// call.
		/// </summary>
		public static CrashLogger getInstance()
		{
			if (mCrashLogger == null)
			{
				mCrashLogger = new CrashLogger();
			}
			return mCrashLogger;
		}
	}
}
