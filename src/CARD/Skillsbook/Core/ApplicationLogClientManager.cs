using System;
using CARD.Core.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// Keeps the application's log lines in the local store. Instance, on first use, puts itself in
    /// front of Log.Logger, so every later line is stored as well as written by the logger before it;
    /// the app touches Instance at start.
    /// </summary>
    public class ApplicationLogClientManager : ILog
    {
        static readonly Lazy<ApplicationLogClientManager> instance = new Lazy<ApplicationLogClientManager>(() => new ApplicationLogClientManager());
        readonly ILog inner;

        public static ApplicationLogClientManager Instance
        {
            get { return instance.Value; }
        }

        private ApplicationLogClientManager()
        {
            inner = Log.Logger;
            Log.Logger = this;
        }

        public void WriteLine(string message)
        {
            inner.WriteLine(message);
            Save(SeverityType.Info, message, null);
        }

        public void WriteLine(string message, Exception exception, bool crashing = true)
        {
            inner.WriteLine(message, exception, crashing);
            Save(crashing ? SeverityType.Error : SeverityType.Warn, message, exception);
        }

        public void Checkpoint(string name)
        {
            inner.Checkpoint(name);
            Save(SeverityType.Info, "CHECKPOINT: " + name, null);
        }

        void Save(SeverityType severity, string message, Exception exception)
        {
            SkillsbookRepository.SaveApplicationLog(new CARDApplicationLog { Date = DateTime.Now, Severity = severity, Message = message, Exception = exception?.ToString() });
        }

        /// <summary>
        /// Deletes the stored lines written before olderThan.
        /// </summary>
        public void CleanupLogs(DateTime olderThan)
        {
            int numDeleted = SkillsbookRepository.DeleteApplicationLogs(olderThan);
            Log.WriteLine("{0} old log lines removed", numDeleted);
        }
    }

    /// <summary>
    /// One stored log line.
    /// </summary>
    public class CARDApplicationLog : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public DateTime Date { get; set; }
        public SeverityType Severity { get; set; }
        public string Message { get; set; }
        public string Exception { get; set; }
    }
}
