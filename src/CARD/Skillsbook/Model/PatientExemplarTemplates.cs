/*
 * Holds one patient's exemplar template: its IDs, worksheet type and name, logbook and mandatory
 * flags, and the list of exemplar IDs it groups.
 */
using System.Collections.Generic;

namespace CARD.Skillsbook.Model
{
    public class PatientExemplarTemplates
    {
        public int patientExemplarTemplateId { get; set; }
        public int patientId { get; set; }
        public int worksheetType { get; set; }
        public string templateName { get; set; }
        public bool isShownInLogbook { get; set; }
        public bool isMandatory { get; set; }
        public List<int> exemplarIds { get; set; }
        public int paExemplarId { get; set; }
    }
}
