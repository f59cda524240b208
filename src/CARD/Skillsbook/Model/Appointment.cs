using System;
using System.Collections.Generic;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// An appointment as the service sends and receives it; the fields of CARDAppointment, with
    /// the wire AppointmentState, and the patient's exemplar templates when the service has any.
    /// </summary>
    public class Appointment
    {
        public int AppointmentID { get; set; }
        public int PatientID { get; set; }
        public int PatientSiteID { get; set; }
        public string PatientName { get; set; }
        public int TherapistID { get; set; }
        public int CustomerID { get; set; }
        public DateTime ScheduledStartTime { get; set; }
        public DateTime ScheduledEndTime { get; set; }
        public DateTime ActualStartTime { get; set; }
        public DateTime ActualEndTime { get; set; }
        public DateTime ActualStartTimeAudit { get; set; }
        public DateTime ActualEndTimeAudit { get; set; }
        public AppointmentState State { get; set; }
        public int CancellationReasonID { get; set; }
        public string AppointmentIssue { get; set; }
        public bool AppointmentTypeHasPatient { get; set; }
        public bool IsAuthorizedRepresentativeSignatureCaptured { get; set; }
        public bool IsTherapistSignatureCaptured { get; set; }
        public double MileageDriven { get; set; }
        public int DriveTime { get; set; }
        public string DriveTimeNotes { get; set; }
        public string MileageNotes { get; set; }
        public List<PatientExemplarTemplates> patientExemplarTemplates { get; set; }
    }
}
