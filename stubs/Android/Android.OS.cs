// Stand-in for Android.OS, Android.Runtime, Android.Util and Android.Net of Mono.Android.
// UiThread is the stand-in's main thread (not an Android type): one dedicated thread with a
// queue and a SynchronizationContext, so awaits on it come back to it. Handler, Activity
// .RunOnUiThread and the stand-in's own launches post to it; a device program drives the app
// through UiThread.Run and waits with UiThread.WaitIdle.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.OS
{
    public static class UiThread
    {
        static readonly object gate = new object();
        static readonly List<(long due, Action action)> queue = new List<(long, Action)>();
        static Thread thread;
        static bool running;
        static int asyncOps;
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>Raised (on the UI thread) for an exception that escapes a posted action; with no handler it is written to stderr.</summary>
        public static event Action<System.Exception> UnhandledException;

        public static bool IsCurrent => Thread.CurrentThread == thread;

        public static void Post(Action action) => PostDelayed(action, 0);

        public static void PostDelayed(Action action, long delayMillis)
        {
            lock (gate)
            {
                if (thread == null)
                {
                    thread = new Thread(Loop) { IsBackground = true, Name = "main" };
                    thread.Start();
                }
                long due = clock.ElapsedMilliseconds + Math.Max(0, delayMillis);
                int i = queue.Count;
                while (i > 0 && queue[i - 1].due > due) i--;
                queue.Insert(i, (due, action));
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Runs the action on the UI thread and waits for it; its exception is thrown here.</summary>
        public static void Run(Action action) => Run<object>(() => { action(); return null; });

        public static T Run<T>(Func<T> func)
        {
            if (IsCurrent) return func();
            T result = default(T);
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = func(); }
                    catch (System.Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        /// <summary>
        /// Waits until nothing is running or due within a second on the UI thread, no async void
        /// method started on it is still pending, and that has held for settleMillis. False on timeout.
        /// </summary>
        public static bool WaitIdle(int timeoutMillis = 30000, int settleMillis = 100)
        {
            long deadline = clock.ElapsedMilliseconds + timeoutMillis;
            long idleSince = -1;
            lock (gate)
            {
                while (true)
                {
                    long now = clock.ElapsedMilliseconds;
                    bool idle = !running && Volatile.Read(ref asyncOps) == 0 && (queue.Count == 0 || queue[0].due > now + 1000);
                    if (!idle) idleSince = -1;
                    else if (idleSince < 0) idleSince = now;
                    else if (now - idleSince >= settleMillis) return true;
                    if (now >= deadline) return false;
                    Monitor.Wait(gate, 10);
                }
            }
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
            while (true)
            {
                Action action;
                lock (gate)
                {
                    while (true)
                    {
                        long now = clock.ElapsedMilliseconds;
                        if (queue.Count > 0 && queue[0].due <= now) break;
                        Monitor.Wait(gate, queue.Count > 0 ? (int)Math.Min(int.MaxValue, queue[0].due - now) : Timeout.Infinite);
                    }
                    action = queue[0].action;
                    queue.RemoveAt(0);
                    running = true;
                }
                try { action(); }
                catch (System.Exception e)
                {
                    Android.Runtime.AndroidEnvironment.Raise(e);
                    if (UnhandledException != null) UnhandledException(e);
                    else Console.Error.WriteLine("Unhandled exception on the UI thread: " + e);
                }
                finally
                {
                    lock (gate) { running = false; Monitor.PulseAll(gate); }
                }
            }
        }

        sealed class UiSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => UiThread.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
            public override void OperationStarted() => Interlocked.Increment(ref asyncOps);
            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref asyncOps);
                lock (gate) Monitor.PulseAll(gate);
            }
        }
    }

    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// Every Handler here posts to the one UI thread and always reports true, whatever thread
        /// created it, whereas on Android a handler posts to the looper it is bound to and returns
        /// false once that looper is quitting.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis) { UiThread.PostDelayed(action, delayMillis); return true; }
    }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void PutString(string key, string value) => values[key] = value;
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
        public void PutBoolean(string key, bool value) => values[key] = value;
        public bool GetBoolean(string key) => values.TryGetValue(key, out var v) && v is bool b && b;
        public ICollection<string> KeySet() => values.Keys;
    }

    public enum BuildVersionCodes { N = 24, P = 28 }

    /// <summary>Describes the machine the stand-in runs on.</summary>
    public class Build : Java.Lang.Object
    {
        public static readonly string Board = "standin";
        public static readonly string Brand = "standin";
        public static readonly string CpuAbi = System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString().ToLowerInvariant();
        public static readonly string Device = "standin";
        public static readonly string Display = System.Runtime.InteropServices.RuntimeInformation.OSDescription;
        public static readonly string Fingerprint = System.Runtime.InteropServices.RuntimeInformation.FrameworkDescription;
        public static readonly string Host = System.Environment.MachineName;
        public static readonly string Id = System.Environment.OSVersion.VersionString;
        public static readonly string Manufacturer = "standin";
        public static readonly string Model = ".NET stand-in";
        public static readonly string Product = "standin";
        public static readonly string Tags = "release-keys";
        public static readonly long Time = new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(typeof(Build).Assembly.Location)).ToUnixTimeMilliseconds();
        public static readonly string Type = "user";
        public static readonly string User = System.Environment.UserName;

        public class VERSION : Java.Lang.Object
        {
            /// <summary>
            /// These are fixed values in this stub, whatever the host, whereas on a device they
            /// report the installed release.
            /// </summary>
            public static readonly string Release = "9";
            public static readonly BuildVersionCodes SdkInt = BuildVersionCodes.P;
        }
    }

    public class Environment : Java.Lang.Object
    {
        /// <summary>The folder that holds the app's files folder.</summary>
        public static Java.IO.File DataDirectory => new Java.IO.File(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Android.App.Application.FilesPath)));
    }

    public class StatFs : Java.Lang.Object
    {
        readonly System.IO.DriveInfo drive;
        public StatFs(string path) { drive = new System.IO.DriveInfo(System.IO.Path.GetFullPath(path)); }
        /// <summary>
        /// This is fixed at 4096 bytes here, while Android reports the file system's real block
        /// size. The counts below divide the drive's byte totals by it and are capped at
        /// int.MaxValue.
        /// </summary>
        public int BlockSize => 4096;
        public int BlockCount => (int)Math.Min(int.MaxValue, drive.TotalSize / BlockSize);
        public int AvailableBlocks => (int)Math.Min(int.MaxValue, drive.AvailableFreeSpace / BlockSize);
    }
}

namespace Android.Runtime
{
    public interface IJavaObject { }

    public enum JniHandleOwnership { DoNotTransfer = 0 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        /// <summary>The Java name; the layout inflater maps XML element names to classes by it.</summary>
        public string Name { get; }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(System.Exception e) { Exception = e; }
        public System.Exception Exception { get; }
    }

    /// <summary>UnhandledExceptionRaiser hears an exception that escapes the UI thread's work (before UiThread.UnhandledException).</summary>
    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;
        internal static void Raise(System.Exception e) => UnhandledExceptionRaiser?.Invoke(null, new RaiseThrowableEventArgs(e));
    }

    public static class ResourceIdManager
    {
        /// <summary>The ids in the app's Resource class are already final, so there is nothing to update.</summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject { }

    [Flags]
    public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8 }

    public class Base64 : Java.Lang.Object
    {
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            string s = Convert.ToBase64String(input);
            if (flags.HasFlag(Base64Flags.UrlSafe)) s = s.Replace('+', '-').Replace('/', '_');
            if (flags.HasFlag(Base64Flags.NoPadding)) s = s.TrimEnd('=');
            if (flags.HasFlag(Base64Flags.NoWrap)) return s;
            string nl = flags.HasFlag(Base64Flags.Crlf) ? "\r\n" : "\n";
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i += 76) sb.Append(s, i, Math.Min(76, s.Length - i)).Append(nl);
            return sb.ToString();
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// These are fixed screen values in this stub, whereas Android fills DisplayMetrics from
        /// the actual display.
        /// </summary>
        public int WidthPixels { get; set; } = 1920;
        public int HeightPixels { get; set; } = 1200;
        public float Density { get; set; } = 2f;
        /// <summary>
        /// This is tied to Density here, so the user's font scale, which Android folds into
        /// ScaledDensity, has no effect.
        /// </summary>
        public float ScaledDensity => Density;
    }
}

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>Whether the stand-in phone has a network; a device program may clear it to go offline.</summary>
        public static bool Connected { get; set; } = true;
        public NetworkInfo ActiveNetworkInfo => Connected ? new NetworkInfo() : null;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected => ConnectivityManager.Connected;
    }
}

namespace Android.Speech.Tts { internal static class Placeholder { } }
namespace Android.Telephony { internal static class Placeholder { } }
