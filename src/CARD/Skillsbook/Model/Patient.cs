using System;
using System.Collections.Generic;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// A patient of the therapist.
    /// </summary>
    public class Patient
    {
        public int PatientID { get; set; }
        public string PatientName { get; set; }
    }

    /// <summary>
    /// The authorized representatives' names of one patient.
    /// </summary>
    public class AuthorizeRep
    {
        public int PatientID { get; set; }
        public List<string> CaregiverName { get; set; }
    }
}
