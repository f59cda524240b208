using System;
using CARD.Core.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A scheduled background event; DateProcessedUtc stays null until it has fired.
    /// </summary>
    public class CARDEventQueue : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public CARDEventType EventType { get; set; }
        public DateTime FireDateUtc { get; set; }
        [Indexed]
        public int? TherapistID { get; set; }
        [Indexed]
        public UserType UserType { get; set; }
        public DateTime DateCreatedUtc { get; set; }
        public DateTime? DateProcessedUtc { get; set; }
    }
}
