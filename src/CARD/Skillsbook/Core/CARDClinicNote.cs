/*
 * Describes a clinic meeting note as a SQLite row, with indexed note and patient keys and the
 * meeting's details as plain fields. Read-only properties marked Ignore get no column; they format
 * those fields for display and give the note the Title and Body that INote needs.
 */
using System;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// Notes of a clinic meeting about a patient; NoteID is the service's ID (0 until posted), ID
    /// the row's. As an INote its title is the service type and its body the general notes.
    /// </summary>
    public class CARDClinicNote : BusinessEntityAutoIncrementBase, INote
    {
        /// <summary>
        /// Indexed so notes can be looked up by the service's ID or by patient. Unposted notes all
        /// have NoteID 0, so only the row ID tells them apart.
        /// </summary>
        [Indexed]
        public int NoteID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        public string AuthorName { get; set; }
        public bool AuthorIsTherapist { get; set; }
        public bool IsPinned { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }

        public string ServiceType { get; set; }
        /// <summary>
        /// The meeting day and its clock times are kept in separate fields. The display properties
        /// take the day from MeetingDate and the times from StartTime and EndTime.
        /// </summary>
        public DateTime MeetingDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Attendees { get; set; }
        public string Location { get; set; }
        public string RecorderBy { get; set; }
        public bool IsParentPresent { get; set; }
        public string ParentName { get; set; }
        public string TherapistName { get; set; }
        public string TherapistCredential { get; set; }
        public string SupervisorName { get; set; }
        public string SupervisorCredential { get; set; }
        public string Materials { get; set; }
        public string SchedulingNotes { get; set; }
        public string FollowUpActivities { get; set; }
        public string InappropriateBehaviorsAtHome { get; set; }
        public string InappropriateBehaviorsAtSchool { get; set; }
        public string ParentTherapistConcern { get; set; }
        public string PeerSocializationPlayDates { get; set; }
        public string ParentTrainingGoals { get; set; }
        public string GeneralNotesIncidents { get; set; }

        [Ignore]
        public string MeetingDateForDisplay
        {
            // Short date and time strings follow the current culture's format.
            get { return MeetingDate.ToShortDateString(); }
        }

        [Ignore]
        public string StartTimeForDisplay
        {
            get { return StartTime.ToShortTimeString(); }
        }

        [Ignore]
        public string EndTimeForDisplay
        {
            get { return EndTime.ToShortTimeString(); }
        }

        [Ignore]
        public string IsParentPresentForDisplay
        {
            // Fixed English words, not localized.
            get { return IsParentPresent ? "Yes" : "No"; }
        }

        [Ignore]
        public string Title
        {
            // The service type stands in as the INote title.
            get { return ServiceType; }
        }

        [Ignore]
        public string Body
        {
            // Passes GeneralNotesIncidents through unchanged, so a note with no general notes
            // gives a null body.
            get { return GeneralNotesIncidents; }
        }
    }
}
