/*
 * Describes one appointment as a SQLite row through sqlite-net attributes: indexed keys for lookup
 * by appointment, patient, therapist and user type, then scheduled, actual and audit times, state,
 * signature flags and travel figures. The properties marked Ignore are worked out on each read and
 * get no column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using CARD.Core.Model;
using CARD.Core.Utilities;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// An appointment kept on the device; AppointmentID is the service's ID, ID the row's.
    /// </summary>
    public class CARDAppointment : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int AppointmentID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        public int PatientSiteID { get; set; }
        public string PatientName { get; set; }
        [Indexed]
        public int TherapistID { get; set; }
        public int CustomerID { get; set; }
        [Indexed]
        public UserType UserType { get; set; }

        public DateTime ScheduledStartTime { get; set; }
        public DateTime ScheduledEndTime { get; set; }
        public DateTime ActualStartTime { get; set; }
        public DateTime ActualEndTime { get; set; }
        public DateTime ActualStartTimeAudit { get; set; }
        public DateTime ActualEndTimeAudit { get; set; }

        public CARDAppointmentState State { get; set; }
        public int CancellationReasonID { get; set; }
        public string AppointmentIssue { get; set; }
        public bool AppointmentTypeHasPatient { get; set; }
        public bool IsAuthorizedRepresentativeSignatureCaptured { get; set; }
        public bool IsTherapistSignatureCaptured { get; set; }

        /// <summary>
        /// These Range bounds are DataAnnotations metadata that only a validator checks; saving the
        /// row does not check them.
        /// </summary>
        [Range(0, double.MaxValue)]
        public double MileageDriven { get; set; }
        [Range(0, int.MaxValue)]
        public int DriveTime { get; set; }
        public string DriveTimeNotes { get; set; }
        public string MileageNotes { get; set; }

        /// <summary>
        /// The day the appointment is scheduled on.
        /// </summary>
        [Ignore]
        public DateTime Date
        {
            // Drops the time of day from the scheduled start, so a start at 9:30 gives midnight of
            // the same day; the actual times play no part.
            get { return ScheduledStartTime.Date; }
        }

        [Ignore]
        public bool IsComplete
        {
            // Both completed states count, whether or not the completion has been posted.
            get { return State == CARDAppointmentState.Completed || State == CARDAppointmentState.CompletedUnposted; }
        }

        [Ignore]
        public string StateDescription
        {
            // Gives the state's EnumDescription text, else its Description text, else the member
            // name.
            get { return EnumUtil.GetDescription(State); }
        }
    }
}
