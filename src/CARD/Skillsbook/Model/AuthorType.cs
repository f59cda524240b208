/*
 * Note authors: therapist (1) or supervisor (2).
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum AuthorType
    {
        Therapist = 1,
        Supervisor = 2
    }
}
