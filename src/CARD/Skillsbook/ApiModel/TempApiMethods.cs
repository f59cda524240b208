/*
 * Declares the request and response messages of a ServiceStack HTTP API for behavior data, lessons
 * and trials, notes, feedback, logs, login and employee profiles. Each Route attribute binds a
 * path, and optionally a verb, to a class. ServiceStack fills that class's public properties from
 * the request and hands it to a service, whose reply is typed by IReturn, or has no body for
 * IReturnVoid. Most requests inherit TokenBase, but GetConnectivity, LoginCredentials and
 * GetUserStatus do not. The classes hold no logic, only the shapes and Required markers that
 * clients and services must agree on.
 */
using CARD.Skillsbook.Model;
using ServiceStack;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CARD.Skillsbook.ApiModel
{
	//Behavior
	[Route("/behavior/lookups")]
	public class GetBehaviorLookups : TokenBase, IReturn<BehaviorLookups>
	{
	}

	/// <summary>
	/// Posts a batch of behavior events for one appointment. AppointmentLength is nullable so that
	/// an absent value stays null and Required can reject it; a plain TimeSpan would default to
	/// zero and always pass.
	/// </summary>
	[Route("/behavior/data", "POST")]
	public class SaveBehaviorData : TokenBase, IReturnVoid
	{
		[Required]
		public string AppointmentStartDate { get; set; }

		public List<PatientBehaviorEvent> PatientBehaviorData { get; set; }

		[Required]
		public TimeSpan? AppointmentLength { get; set; }
	}

	[Route("/behavior", "POST")]
	public class SaveBehavior : TokenBase, IReturn<IntReturn>
	{
		public PatientBehavior PatientBehavior { get; set; }
	}

	[Route("/behavior/note", "POST")]
	public class SaveBehaviorNote : TokenBase, IReturn<IntReturn>
	{
		public BehaviorNote Note { get; set; }
	}

	/// <summary>
	/// Has no TokenBase and no fields. A Route with no verb listed matches every HTTP verb, as with
	/// the other verb-less routes in this namespace.
	/// </summary>
	[Route("/connect")]
	public class GetConnectivity : IReturn<Connectivity>
	{
	}

	[Route("/feedback", "POST")]
	public class SaveFeedback : TokenBase, IReturn<SaveFeedbackResponse>
	{
		[Required]
		public Feedback Feedback { get; set; }
	}

	/// <summary>
	/// When the service throws, ServiceStack fills a ResponseStatus property of this name with the
	/// error code, message and field errors, so the client reads failures from the body.
	/// </summary>
	public class SaveFeedbackResponse
	{
		public ResponseStatus ResponseStatus { get; set; }
	}

	[Route("/lesson")]
	public class GetLessons : TokenBase, IReturn<LessonInfo>
	{
		/// <summary>
		/// Unlike most requests here, these fields are plain and not Required: a missing PatientID
		/// or AppointmentID binds as 0, and a missing EndDate as null.
		/// </summary>
		public int PatientID { get; set; }

		public int AppointmentID { get; set; }

		public string EndDate { get; set; }
	}

	/// <summary>
	/// Uses POST despite its Get name. GetPatientMandingLessons has the same fields and reply type
	/// and differs only in its route.
	/// </summary>
	[Route("/patientlesson", "POST")]
	public class GetPatientLessons : TokenBase, IReturn<PatientLessonInfo>
	{
		[Required]
		public int? PatientID { get; set; }

		[Required]
		public string EndDate { get; set; }

		/// <summary>
		/// Optional and carries no Required marker, so null is an accepted value.
		/// </summary>
		public int? EmployeeID { get; set; }
	}

	[Route("/patientmandinglesson", "POST")]
	public class GetPatientMandingLessons : TokenBase, IReturn<PatientLessonInfo>
	{
		[Required]
		public int? PatientID { get; set; }

		[Required]
		public string EndDate { get; set; }

		public int? EmployeeID { get; set; }
	}

	[Route("/trial", "POST")]
	public class SaveTrials : TokenBase, IReturnVoid
	{
		public List<Trial> Trials { get; set; }

		public List<TrialSetNote> TrialSetNotes { get; set; }
	}

	/// <summary>
	/// Same fields as SaveTrials but bound to its own path, so the two requests reach separate
	/// service methods.
	/// </summary>
	[Route("/netsd", "POST")]
	public class SaveNetSdTrials : TokenBase, IReturnVoid
	{
		public List<Trial> Trials { get; set; }

		public List<TrialSetNote> TrialSetNotes { get; set; }
	}

	[Route("/exemplar", "POST")]
	public class SaveExemplar : TokenBase, IReturn<IntReturn>
	{
		[Required]
		public Exemplar Exemplar { get; set; }

		[Required]
		public int? PatientID { get; set; }

		[Required]
		public string Created { get; set; }

		public int? Goal { get; set; }

		public WorksheetType? WorksheetType { get; set; }
	}

	[Route("/generalization/type", "POST")]
	public class SaveGeneralizationType : TokenBase, IReturn<IntReturn>
	{
		[Required]
		public GeneralizationType GeneralizationType { get; set; }
	}

	[Route("/masterycriteria")]
	public class GetMasteryCriteria : TokenBase, IReturn<List<MasteryCriteria>>
	{
		[Required]
		public int? PatientID { get; set; }
	}

	[Route("/lesson/note")]
	public class GetLessonNotes : TokenBase, IReturn<List<LessonNote>>
	{
		[Required]
		public int? PatientID { get; set; }

		[Required]
		public int? LessonID { get; set; }
	}

	[Route("/skill/note", "POST")]
	public class SaveSkillNote : TokenBase, IReturn<IntReturn>
	{
		[Required]
		public SkillNote Note { get; set; }
	}

	[Route("/appointment/getsessionques", "POST")]
	public class GetSessionQues : TokenBase, IReturn<SessionQuestionsModel>
	{
		[Required]
		public List<int> ARCustomerSiteID { get; set; }
	}

	[Route("/appointment/postsessionresp", "POST")]
	public class PostSessionQuesResp : TokenBase, IReturn<int>
	{
		public List<SessionQuestionResponse> Quesresponse { get; set; }
	}

	[Route("/login")]
	public class LoginCredentials : IReturn<LoginResponse>
	{
		/// <summary>
		/// Setting AllowEmptyStrings to false is also RequiredAttribute's default. It rejects null,
		/// empty and whitespace-only values for both the username and the password.
		/// </summary>
		[Required(AllowEmptyStrings = false)]
		public string Username { get; set; }

		[Required(AllowEmptyStrings = false)]
		public string Password { get; set; }

		public CARD.Core.Model.UserType UserType { get; set; }

		public string AppVersion { get; set; }

		public string SubstituteUsername { get; set; }

		/// <summary>
		/// Nullable, so an absent flag stays null and can be told apart from an explicit false.
		/// </summary>
		public bool? GenerateToken { get; set; }

		public int AppType { get; set; }
	}

	[Route("/log", "POST")]
	public class SaveApplicationLogs : TokenBase, IReturn<SaveApplicationLogsResponse>
	{
		[Required]
		public List<CARD.Core.Model.ApplicationLog> Logs { get; set; }
	}

	/// <summary>
	/// Same shape as SaveFeedbackResponse: it holds only the ResponseStatus that ServiceStack fills
	/// on failure.
	/// </summary>
	public class SaveApplicationLogsResponse
	{
		public ResponseStatus ResponseStatus { get; set; }
	}

	/// <summary>
	/// GetNotes, GetGeneralNotes and GetSessionNotes take the same PatientID and StartDate and
	/// return a list of notes; only their routes tell them apart. StartDate is a string, so parsing
	/// its format falls to the service.
	/// </summary>
	[Route("/note")]
	public class GetNotes : TokenBase, IReturn<List<Note>>
	{
		[Required]
		public int? PatientID { get; set; }

		[Required]
		public string StartDate { get; set; }
	}

	[Route("/note/general")]
	public class GetGeneralNotes : TokenBase, IReturn<List<Note>>
	{
		[Required]
		public int? PatientID { get; set; }

		[Required]
		public string StartDate { get; set; }
	}

	/// <summary>
	/// Shares the /note path with GetNotes, but this route is limited to POST and replies with a
	/// single Note.
	/// </summary>
	[Route("/note", "POST")]
	public class SaveNote : TokenBase, IReturn<Note>
	{
		[Required]
		public Note Note { get; set; }
	}

	[Route("/note/clinic")]
	public class GetClinicNotes : TokenBase, IReturn<List<ClinicNote>>
	{
		[Required]
		public int? PatientID { get; set; }

		[Required]
		public string StartDate { get; set; }
	}

	[Route("/note/clinic", "POST")]
	public class SaveClinicNote : TokenBase, IReturn<ClinicNote>
	{
		[Required]
		public ClinicNote Note { get; set; }
	}

	[Route("/note/noteRead", "POST")]
	public class SaveNoteRead : TokenBase, IReturn<NoteRead>
	{
		[Required]
		public NoteRead Note { get; set; }
	}

	/// <summary>
	/// No TokenBase: the user's status is asked with the user's name and password, the password
	/// encrypted as for /login.
	/// </summary>
	[Route("/user/status")]
	public class GetUserStatus : IReturn<DatabaseUserStatus>
	{
		[Required(AllowEmptyStrings = false)]
		public string Username { get; set; }

		[Required(AllowEmptyStrings = false)]
		public string Password { get; set; }
	}

	[Route("/note/session")]
	public class GetSessionNotes : TokenBase, IReturn<List<Note>>
	{
		[Required]
		public int? PatientID { get; set; }

		[Required]
		public string StartDate { get; set; }
	}

	[Route("/note/safety")]
	public class GetSafetyNotes : TokenBase, IReturn<SafetyModel>
	{
		[Required]
		public List<int> PatientIDs { get; set; }
	}

	[Route("/profile")]
	public class GetEmployeeProfile : TokenBase, IReturn<EmployeeProfile>
	{
		[Required]
		public int? TherapistID { get; set; }
	}

	/// <summary>
	/// Batch form of GetEmployeeProfile: one list of therapist IDs goes in, and a list of profiles
	/// comes back.
	/// </summary>
	[Route("/profiles")]
	public class GetEmployeeProfiles : TokenBase, IReturn<List<EmployeeProfile>>
	{
		[Required]
		public List<int> TherapistIDs { get; set; }
	}

	[Route("/payperiod")]
	public class GetPayPeriods : TokenBase, IReturn<List<PayPeriod>>
	{
	}

	/// <summary>
	/// A device query sent back with the Results of running it.
	/// </summary>
	[Route("/query", "POST")]
	public class SaveQuery : TokenBase, IReturnVoid
	{
		[Required]
		public DeviceQuery Query { get; set; }
	}
}
