using System;

namespace CARD.Core.Model
{
    /// <summary>
    /// One log entry as sent to the service: a LogMessage with its severity, the exception given
    /// as text.
    /// </summary>
    public class ApplicationLog
    {
        public DateTime Date { get; set; }
        public SeverityType Severity { get; set; }
        public string Message { get; set; }
        public string Exception { get; set; }
    }
}
