/*
 * Names the tables that IPostForSyncManager works over through SyncTable and DependentTables; some
 * members carry Description display texts.
 */
using System.ComponentModel;

namespace CARD.Skillsbook.Core
{
    public enum RepositoryTable
    {
        None = 0,
        Appointment = 1,
        /// <summary>
        /// Members after Appointment take implicit values that count up, so Note is 2 and MandNote
        /// is 13; inserting a member here renumbers every member that follows it.
        /// </summary>
        [Description("Correspondence")]
        Note,
        Signature,
        [Description("Clinic Notes")]
        ClinicNote,
        Feedback,
        [Description("Trials")]
        AppointmentTrials,
        [Description("Behaviors")]
        PatientBehavior,
        [Description("Behavior Notes")]
        BehaviorNote,
        [Description("Behavior Data")]
        BehaviorData,
        [Description("Set Notes")]
        AppointmentTrialNote,
        [Description("Exemplars")]
        PatientExemplar,
        [Description("Authorized Representative Names")]
        AuthorizedRepresentativeName,
        MandNote,
        /// <summary>
        /// Set explicitly to 15, skipping 14; NoteRead then follows as 16, QuestionResponse as 17
        /// and CARDParentEmailModel as 18.
        /// </summary>
        [Description("Generalization Types")]
        GeneralizationType = 15,
        [Description("Note Read")]
        NoteRead,
        [Description("Parent/Caregiver Questions Response")]
        QuestionResponse,
        [Description("CARDParentEmailModel")]
        CARDParentEmailModel
    }
}
