/*
 * Read-only view of a note: title, body, author, created and updated times, pin state and ID.
 */
using System;

namespace CARD.Skillsbook.Core
{
    public interface INote
    {
        string Title { get; }
        string Body { get; }
        string AuthorName { get; }
        DateTime DateCreated { get; }
        DateTime DateUpdated { get; }
        bool AuthorIsTherapist { get; }
        bool IsPinned { get; }
        int NoteID { get; }
    }
}
