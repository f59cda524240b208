using System;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A generalization type (person, place or stimulus) that can be chosen for an exemplar. Key
    /// tells the types of a category apart: a stimulus is another exemplar of the activity and its
    /// Key that exemplar's ID; a person or place type of the patient has its row's ID.
    /// </summary>
    public class CARDGeneralizationType : BusinessEntityAutoIncrementBase
    {
        public int Key { get; set; }
        public int PatientID { get; set; }
        public int AppointmentID { get; set; }
        public GeneralizationCategory GeneralizationCategory { get; set; }
        public string Name { get; set; }
        public string NameHTML { get; set; }
    }
}
