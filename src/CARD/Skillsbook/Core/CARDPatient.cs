using System;
using CARD.Core.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A patient of a therapist, kept per therapist and user type.
    /// </summary>
    public class CARDPatient : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int PatientID { get; set; }
        public string PatientName { get; set; }
        [Indexed]
        public int TherapistID { get; set; }
        [Indexed]
        public UserType UserType { get; set; }
    }
}
