using System;
using System.Collections.Generic;

namespace CARD.Skillsbook.Model
{
    // Lesson request and response types.

    public class LessonInfo
    {
    }

    /// <summary>
    /// Answer to /patientlesson: a patient's lessons with their SDs (activities), exemplars and
    /// prompts, the patient's generalization types, and the trials of the patient's earlier
    /// appointments with those appointments.
    /// </summary>
    public class PatientLessonInfo
    {
        public List<Lesson> Lessons { get; set; }
        public List<PatientSD> SDs { get; set; }
        public List<PatientExemplar> Exemplars { get; set; }
        public List<PatientPrompt> Prompts { get; set; }
        public List<GeneralizationType> GeneralizationTypes { get; set; }
        public List<LessonAppointment> Appointments { get; set; }
        public List<Trial> Trials { get; set; }
    }

    public class Lesson
    {
        public int LessonID { get; set; }
        public string Name { get; set; }
        public string Curriculum { get; set; }
    }

    /// <summary>
    /// A prompt as the patient's plan words it; PromptID is the PromptType number, ClientPromptID
    /// the patient's own prompt (0 for none) and SDID 0 for every activity.
    /// </summary>
    public class PatientPrompt
    {
        public int PromptID { get; set; }
        public int ClientPromptID { get; set; }
        public int SDID { get; set; }
        public WorksheetType WorksheetType { get; set; }
        public string PromptText { get; set; }
    }

    /// <summary>
    /// An earlier appointment of the patient that has trials.
    /// </summary>
    public class LessonAppointment
    {
        public int AppointmentID { get; set; }
        public int TherapistID { get; set; }
        public string TherapistName { get; set; }
        public DateTime ActualStartTime { get; set; }
        public DateTime ActualEndTime { get; set; }
    }

    /// <summary>
    /// An exemplar added by the therapist; QuestionID is its activity's SDID.
    /// </summary>
    public class Exemplar
    {
        public int ExemplarID { get; set; }
        public int LessonID { get; set; }
        public int QuestionID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A person, place or stimulus type an exemplar can be generalized to; Category is the
    /// GeneralizationCategory number.
    /// </summary>
    public class GeneralizationType
    {
        public int GeneralizationTypeID { get; set; }
        public int PatientID { get; set; }
        public int Category { get; set; }
        public string Name { get; set; }
    }

    public class LessonNote
    {
        public int LessonNoteID { get; set; }
        public int LessonID { get; set; }
        public int PatientID { get; set; }
        public string Body { get; set; }
        public bool IsPinned { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
    }

    /// <summary>
    /// A mand note of an appointment.
    /// </summary>
    public class SkillNote
    {
        public int AppointmentID { get; set; }
        public int PatientID { get; set; }
        public int TherapistID { get; set; }
        public string Note { get; set; }
        public DateTime DateCreated { get; set; }
    }

    /// <summary>
    /// The note of one trial set; QuestionID names the activity on the NET activity sheet, else 0.
    /// </summary>
    public class TrialSetNote
    {
        public int AppointmentID { get; set; }
        public int PatientID { get; set; }
        public int TherapistID { get; set; }
        public int QuestionID { get; set; }
        public int SetNumber { get; set; }
        public WorksheetType WorksheetType { get; set; }
        public string Body { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
