using System;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The single row describing the local database; a null Version means a new database.
    /// </summary>
    public class CARDDatabase : BusinessEntityBase
    {
        public string Version { get; set; }
    }
}
