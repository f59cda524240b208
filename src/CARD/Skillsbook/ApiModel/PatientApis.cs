/*
 * Declares ServiceStack request DTOs for patients, appointments, cancellation reasons, missed
 * signatures and authorized representatives. Each class inherits TokenBase, binds to a route that
 * is sometimes limited to one HTTP verb, and names its response type through IReturn. ServiceStack
 * fills the properties from the path, query string or body.
 */
using CARD.Skillsbook.Model;
using ServiceStack;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CARD.Skillsbook.ApiModel
{
    [Route("/patient")]
    public class GetPatients : TokenBase, IReturn<List<Patient>>
    {
        /// <summary>
        /// This is nullable so that a missing TherapistID stays null and fails the required check;
        /// a plain int would default to 0 and always look present.
        /// </summary>
        [Required]
        public int? TherapistID { get; set; }
    }

    [Route("/appointment", "GET")]
    public class GetAppointments : TokenBase, IReturn<List<Appointment>>
    {
        /// <summary>
        /// Dates arrive as strings, and nothing here checks their format.
        /// </summary>
        [Required]
        public string StartDate { get; set; }
        [Required]
        public string EndDate { get; set; }
        public Boolean IncludeAdmin { get; set; }
    }

    /// <summary>
    /// The {AppointmentID} path segment binds to the AppointmentID property, so GET /appointment/42
    /// asks for appointment 42.
    /// </summary>
    [Route("/appointment/{AppointmentID}", "GET")]
    public class GetAppointment : TokenBase, IReturn<Appointment>
    {
        [Required]
        public int? AppointmentID { get; set; }
    }

    [Route("/appointment/create", "POST")]
    public class CreateAppointment : TokenBase, IReturn<Appointment>
    {
        /// <summary>
        /// These are plain ints with no required mark, so an omitted ID arrives as 0.
        /// </summary>
        public int PatientID { get; set; }
        public int TherapistID { get; set; }
        /// <summary>
        /// DataType only tags the value as a date-time for metadata; it stays a string.
        /// </summary>
        [DataType(DataType.DateTime)]
        public string ScheduledStartTimeUTC { get; set; }
        [DataType(DataType.DateTime)]
        public string ScheduledEndTimeUTC { get; set; }
    }

    /// <summary>
    /// This shares the /appointment path with GetAppointments; the two are told apart by verb, POST
    /// here and GET there.
    /// </summary>
    [Route("/appointment", "POST")]
    public class SaveAppointment : TokenBase, IReturn<Appointment>
    {
        [Required]
        public Appointment Appointment { get; set; }
        /// <summary>
        /// Both signatures and the checklist list are optional; only Appointment is required.
        /// </summary>
        public Signature TherapistSignature { get; set; }
        public Signature ParentSignature { get; set; }

        public List<AppointmentCheckLists> appointmentchecklist { get; set; }
    }

    [Route("/appointment/reset", "POST")]
    public class ResetAppointments : TokenBase, IReturn<ResetAppointmentsResponse>
    {
        [Required]
        public List<int> AppointmentIDs { get; set; }
    }

    public class ResetAppointmentsResponse
    {
        /// <summary>
        /// ServiceStack fills ResponseStatus with error details when a request fails, so the reset
        /// reports errors through it.
        /// </summary>
        public ResponseStatus ResponseStatus { get; set; }
    }

    [Route("/cancellationreasons")]
    public class GetCancellationReasons : TokenBase, IReturn<List<CancellationReason>>
    {

    }

    [Route("/appointment/stats")]
    public class GetAppointmentDayStats : TokenBase, IReturn<List<AppointmentDayStat>>
    {
        [Required]
        public string StartDate { get; set; }
        [Required]
        public string EndDate { get; set; }
        public Boolean IncludeAdmin { get; set; }
    }

    [Route("/appointment/types")]
    public class GetAppointmentTypes : TokenBase, IReturn<List<AppointmentType>>
    {

    }
    
    
    /// <summary>
    /// Clients must call this path spelled exactly as written, and the response is a bare int.
    /// </summary>
    [Route("/appointment/postparenteamil", "POST")]
    public class ParentReqService : TokenBase, IReturn<int>
    {
        public ParentEmailModel ParentEmailModel { get; set; }
    }

    /// <summary>
    /// Up to MaxCount appointments before CutoffDate that lack the signature type; 0 for
    /// TherapistID or PatientID means any.
    /// </summary>
    [Route("/appointment/missedsignature")]
    public class GetMissedSignatureAppointments : TokenBase, IReturn<List<Appointment>>
    {
        public SignatureType SignatureType { get; set; }
        public int TherapistID { get; set; }
        public int PatientSiteID { get; set; }
        public int PatientID { get; set; }
        public int MaxCount { get; set; }
        [Required]
        public string CutoffDate { get; set; }
    }

    /// <summary>
    /// No verb is declared here, while SaveAuthorizedRep uses the same path for POST. This request
    /// returns plain strings, whereas /authorizedrep/all returns AuthorizeRep objects for several
    /// patients.
    /// </summary>
    [Route("/authorizedrep")]
    public class GetAuthorizedReps : TokenBase, IReturn<List<string>>
    {
        public int PatientSiteID { get; set; }
        public int PatientID { get; set; }
        public bool IsParentOnly { get; set; }
    }

    [Route("/authorizedrep/all")]
    public class GetAuthorizedRepsForPatients : TokenBase, IReturn<List<AuthorizeRep>>
    {
        public int PatientSiteID { get; set; }
        [Required]
        public List<int> PatientIDs { get; set; }
        public bool IsParentOnly { get; set; }
    }

    [Route("/authorizedrep", "POST")]
    public class SaveAuthorizedRep : TokenBase, IReturn<IntReturn>
    {
        public int PatientSiteID { get; set; }
        public int PatientID { get; set; }
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Plain bools default to false, so omitting IsActive sends false.
        /// </summary>
        public bool IsParentOrGuardian { get; set; }
        public bool IsActive { get; set; }
    }
}
