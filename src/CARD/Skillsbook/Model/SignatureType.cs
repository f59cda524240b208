using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Who signs an appointment.
    /// </summary>
    public enum SignatureType
    {
        Therapist = 1,
        ParentOrGuardian = 2
    }
}
