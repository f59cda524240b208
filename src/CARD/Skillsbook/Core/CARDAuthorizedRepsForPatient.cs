using System;
using CARD.Core.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// One authorized representative's name for a patient at a site; removal only clears IsActive.
    /// </summary>
    public class CARDAuthorizedRepsForPatient : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int PatientSiteID { get; set; }
        [Indexed]
        public int PatientID { get; set; }
        [Indexed]
        public UserType UserType { get; set; }
        public string AuthorizedRepName { get; set; }
        public bool IsActive { get; set; }
        public bool IsParentOrGuardian { get; set; }
    }
}
