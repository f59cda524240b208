using CARD.Skillsbook.Core;

namespace SkillsLogBook.Droid.UI.Appointment
{
    /// <summary>
    /// The signatures captured when an appointment ends.
    /// </summary>
    public class AppointmentSignatureScreenSignatures
    {
        public bool isDone;
        public CARDSignature TherapistSignature;
        public CARDSignature AuthorizedRepresentativeSignature;
    }
}
