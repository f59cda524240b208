using System;
using CARD.Core.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// An SD or exemplar (ItemID) chosen for an appointment's data sheet, at its place in the
    /// sheet's order.
    /// </summary>
    public class CARDSelectedItem : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int AppointmentID { get; set; }
        public UserType UserType { get; set; }
        public SelectionType SelectionType { get; set; }
        public int ItemID { get; set; }
        public int OrderNumber { get; set; }
    }
}
