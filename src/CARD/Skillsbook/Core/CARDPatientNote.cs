using System;
using System.ComponentModel.DataAnnotations;
using CARD.Core.Model;
using CARD.Skillsbook.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A correspondence, general, safety or session note of a patient; NoteID is the service's ID
    /// (0 until posted), ID the row's, and the text is Note.
    /// </summary>
    public class CARDPatientNote : BusinessEntityAutoIncrementBase, INote
    {
        [Indexed]
        public int NoteID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        [Indexed]
        public int AppointmentID { get; set; }
        [Indexed]
        public NoteTypes NoteType { get; set; }
        public UserType UserType { get; set; }

        public string Title { get; set; }
        [Required]
        public string Note { get; set; }
        public int AuthorTherapistID { get; set; }
        public int AuthorUserID { get; set; }
        public string AuthorFirst { get; set; }
        public string AuthorLast { get; set; }
        public bool AuthorIsTherapist { get; set; }
        public bool IsPinned { get; set; }
        public bool IsNPATemplateUsed { get; set; }
        public string SessionStartTime { get; set; }
        public string SessionEndTime { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// Never null: a missing name part gives an empty part.
        /// </summary>
        [Ignore]
        public string AuthorName
        {
            get { return (AuthorFirst + " " + AuthorLast).Trim(); }
        }

        [Ignore]
        public string Body
        {
            get { return Note; }
        }
    }
}
