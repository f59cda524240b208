using System;
using CARD.Skillsbook.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// Receipt that an employee has read a note; UserTypeID holds the reader's UserType number.
    /// </summary>
    public class CARDNoteRead : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int NoteID { get; set; }
        [Indexed]
        public int HREmployeeID { get; set; }
        [Indexed]
        public NoteTypes NoteTypeID { get; set; }
        public DateTime isReadDate { get; set; }
        public int UserTypeID { get; set; }
    }
}
