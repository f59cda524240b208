/*
 * Static logging front end: each write goes to the replaceable Logger and then raises Logged with
 * the logger as sender. DefaultLogger, the initial Logger, prints to the console and appends each
 * line to RecentMessages, which handlers of Logged can read. Named start times in timerStartTimes
 * let callers time a span with TimerStart and TimerEnd, or log both ends with the WriteLineTimer
 * methods.
 */
using System;
using System.Collections.Generic;

namespace CARD.Skillsbook.Core
{
    public class Log
    {
        /// <summary>
        /// Raised after every write and checkpoint, with Logger as sender and empty arguments.
        /// </summary>
        public static event EventHandler Logged;
        /// <summary>
        /// Can be replaced at any time; writes made afterwards go to the new logger.
        /// </summary>
        public static ILog Logger { get; set; }
        /// <summary>
        /// Grows without limit; DefaultLogger locks the list while it adds, as logging comes from
        /// timers and tasks.
        /// </summary>
        public static List<LogMessage> RecentMessages { get; set; }
        /// <summary>
        /// UTC start time per timer name, with one entry per name.
        /// </summary>
        private static Dictionary<string, DateTime> timerStartTimes;

        static Log()
        {
            Logger = new DefaultLogger();
            RecentMessages = new List<LogMessage>();
            timerStartTimes = new Dictionary<string, DateTime>();
        }

        /// <summary>
        /// Starting a name that is already running restarts it from now rather than throwing.
        /// </summary>
        public static void TimerStart(string name)
        {
            if (timerStartTimes.ContainsKey(name))
            {
                timerStartTimes[name] = DateTime.UtcNow;
            }
            else
            { 
                timerStartTimes.Add(name, DateTime.UtcNow);
            }
        }

        /// <summary>
        /// An unknown name yields TimeSpan.Zero. The entry is removed, so a second TimerEnd for the
        /// same start also gives zero.
        /// </summary>
        public static TimeSpan TimerEnd(string name)
        { 
            if (!timerStartTimes.ContainsKey(name))
            { 
                return TimeSpan.Zero;
            }
            DateTime timerStart = timerStartTimes[name];
            timerStartTimes.Remove(name);
            return DateTime.UtcNow - timerStart;
        }

        /// <summary>
        /// Only a strictly longer duration is logged. A 2.5 s duration against a 2 s limit writes
        /// "X duration of 2.5s exceeded limit of 2.0s.", while exactly 2 s writes nothing.
        /// </summary>
        public static void WriteLineIfDurationExceedsLimit(string timerName, TimeSpan duration, TimeSpan limit)
        {
            if (duration > limit)
            {
                Log.WriteLine("{0} duration of {1:0.0}s exceeded limit of {2:0.0}s.", timerName, duration.TotalSeconds, limit.TotalSeconds);
            }
        }

        public static void WriteLineTimerStart(string timerName)
        {
            Log.TimerStart(timerName);
            Log.WriteLine("Timer '{0}' started", timerName);
        }

        public static void WriteLineTimerEnd(string timerName)
        {
            TimeSpan duration = Log.TimerEnd(timerName);
            Log.WriteLine("Timer '{0}' stopped.  Duration: {1:0.000} seconds", timerName, duration.TotalSeconds);
        }

        public static void WriteLine(object message)
        {
            // Calls ToString on the argument, so a null message throws NullReferenceException.
            WriteLineInternal(message.ToString());
        }

        public static void WriteLine(string message, Exception exception, bool crashing = true)
        {
            Logger.WriteLine(message, exception, crashing);
            if (Logged != null)
            {
                Logged(Logger, EventArgs.Empty);
            }
        }

        public static void WriteLine(string format, params object[] args)
        {
            // The message is built with string.Format, so unmatched braces in format throw
            // FormatException.
            string message = string.Format(format, args);
            WriteLineInternal(message);
        }

        public static void Checkpoint(string name)
        {
            // Routed to the logger's own Checkpoint, which DefaultLogger marks with a "CHECKPOINT:
            // " prefix.
            Logger.Checkpoint(name);
            if (Logged != null)
            {
                Logged(Logger, EventArgs.Empty);
            }
        }

        private static void WriteLineInternal(string message)
        {
            Logger.WriteLine(message);
            if (Logged != null)
            {
                Logged(Logger, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Each write prints to the console and records a LogMessage stamped with UtcNow, locking the
    /// shared list.
    /// </summary>
    public class DefaultLogger : ILog
    {
        public void WriteLine(string message)
        {
            Console.WriteLine(message);
            lock (Log.RecentMessages)
            {
                Log.RecentMessages.Add(new LogMessage() { Date = DateTime.UtcNow, Exception = null, Message = message });
            }
        }

        public void WriteLine(string message, Exception exception, bool crashing = true)
        {
            // For a ServiceStack WebServiceException, the console line adds the exception message
            // and the server stack trace. The stored entry keeps just the message, with the
            // exception object attached.
            if (exception is ServiceStack.WebServiceException)
            {
                ServiceStack.WebServiceException ex = exception as ServiceStack.WebServiceException;
                Console.WriteLine("{0} {1} {2}", message, ex.Message, ex.ServerStackTrace);
            }
            else
            {
                Console.WriteLine(message);
            }
            lock (Log.RecentMessages)
            {
                Log.RecentMessages.Add(new LogMessage() { Date = DateTime.UtcNow, Exception = exception, Message = message });
            }
        }

        public void Checkpoint(string name)
        {
            var message = "CHECKPOINT: " + name;
            Console.WriteLine(message);
            lock (Log.RecentMessages)
            {
                Log.RecentMessages.Add(new LogMessage() { Date = DateTime.UtcNow, Exception = null, Message = message });
            }
        }
    }

    /// <summary>
    /// One entry of RecentMessages; Exception is null for plain lines and checkpoints.
    /// </summary>
    public class LogMessage
    {
        public Exception Exception { get; set; }
        public string Message { get; set; }
        public DateTime Date { get; set; }
    }
}
