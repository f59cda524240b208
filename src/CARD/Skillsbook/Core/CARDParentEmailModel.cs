using System;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A parent's e-mail record waiting to be posted.
    /// </summary>
    public class CARDParentEmailModel : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int CustomerID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
    }
}
