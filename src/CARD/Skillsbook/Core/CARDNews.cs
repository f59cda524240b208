using System;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A news item sent at login; ID is the service's NewsID.
    /// </summary>
    public class CARDNews : BusinessEntityBase
    {
        public string Title { get; set; }
        public string Body { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
