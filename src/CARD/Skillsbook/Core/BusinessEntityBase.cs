using System;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// Base of stored rows whose ID the caller gives, such as an ID from the service.
    /// </summary>
    public class BusinessEntityBase : IBusinessEntity
    {
        [PrimaryKey]
        public int ID { get; set; }
    }

    /// <summary>
    /// Base of stored rows whose ID SQLite assigns on insert; a new row has ID 0 until it is saved.
    /// </summary>
    public class BusinessEntityAutoIncrementBase : IBusinessEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
