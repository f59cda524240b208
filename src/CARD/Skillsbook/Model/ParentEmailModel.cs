using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// A parent's e-mail record of a customer's patient; the fields of CARDParentEmailModel.
    /// </summary>
    public class ParentEmailModel
    {
        public int CustomerID { get; set; }
        public int PatientID { get; set; }
    }
}
