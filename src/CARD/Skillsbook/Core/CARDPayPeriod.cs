using System;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A pay period; ID is the service's PayPeriodID.
    /// </summary>
    public class CARDPayPeriod : BusinessEntityBase
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
