/*
 * Carries patient notes between device and service: the general Note with its author and session
 * fields, the clinic meeting note, the receipt that a note was read, and the safety note answer.
 * Note and NoteRead name their kind with NoteTypes, which travels as a number. SafetyModel wraps
 * plain Note objects, so a safety note has every field of any other note.
 */
using System;
using System.Collections.Generic;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// A patient note as the service sends and receives it; the fields of CARDPatientNote, the
    /// text being Body.
    /// </summary>
    public class Note
    {
        public int NoteID { get; set; }
        public int PatientID { get; set; }
        /// <summary>
        /// AppointmentID ties a note to an appointment; nothing here requires one, and it stays 0
        /// when it is not set.
        /// </summary>
        public int AppointmentID { get; set; }
        public NoteTypes NoteType { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public int AuthorTherapistID { get; set; }
        public int AuthorUserID { get; set; }
        public string AuthorFirst { get; set; }
        public string AuthorLast { get; set; }
        public bool AuthorIsTherapist { get; set; }
        public bool IsPinned { get; set; }
        public bool IsNPATemplateUsed { get; set; }
        /// <summary>
        /// The session start and end are text, not DateTime; CommonFunction.getFormatedDate shows
        /// them as MM/dd/yyyy hh:mm tt when they parse, and as sent when they don't.
        /// </summary>
        public string SessionStartTime { get; set; }
        public string SessionEndTime { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
    }

    /// <summary>
    /// A clinic meeting note; the fields of CARDClinicNote.
    /// </summary>
    public class ClinicNote
    {
        public int NoteID { get; set; }
        public int PatientID { get; set; }
        public string AuthorName { get; set; }
        public bool AuthorIsTherapist { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
        public string ServiceType { get; set; }
        /// <summary>
        /// MeetingDate, StartTime and EndTime are three separate values; nothing here ties the date
        /// of StartTime or EndTime to MeetingDate.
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
    }

    /// <summary>
    /// Receipt that an employee has read a note; the fields of CARDNoteRead.
    /// </summary>
    public class NoteRead
    {
        public int NoteID { get; set; }
        public int HREmployeeID { get; set; }
        /// <summary>
        /// Typed as NoteTypes, so the receipt carries the kind of note along with its NoteID.
        /// </summary>
        public NoteTypes NoteTypeID { get; set; }
        public DateTime isReadDate { get; set; }
        public int UserTypeID { get; set; }
    }

    /// <summary>
    /// Answer to the safety note request: the patients' safety notes.
    /// </summary>
    public class SafetyModel
    {
        public List<Note> Notes { get; set; }
    }
}
