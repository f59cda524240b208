using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A patient's exemplar template kept on the device; ID is the service's
    /// patientExemplarTemplateId, and ExemplarIDs holds the grouped exemplars comma-separated.
    /// </summary>
    public class CARDPatientExemplarTemplate : BusinessEntityBase
    {
        [Indexed]
        public int PatientID { get; set; }
        public int WorksheetType { get; set; }
        public bool IsShownInLogbook { get; set; }
        public string ExemplarIDs { get; set; }

        [Ignore]
        public List<int> ExemplarIDList
        {
            get
            {
                return string.IsNullOrEmpty(ExemplarIDs) ? new List<int>() :
                    ExemplarIDs.Split(',').Select(id => Convert.ToInt32(id)).ToList();
            }
            set
            {
                ExemplarIDs = string.Join(",", value);
            }
        }
    }
}
