using System;
using System.Collections.Generic;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// An exemplar as a data sheet shows it: the patient's exemplar, its role in the set, its place
    /// in the pattern and the generalization types chosen for it.
    /// </summary>
    public class CARDExemplarInfo
    {
        public int ExemplarID { get; set; }
        public CARDPatientExemplar Exemplar { get; set; }
        public string NameHTML { get; set; }
        public ExemplarMasteryType MasteryType { get; set; }
        public ExemplarUsageType UsageType { get; set; }
        public int PatternIndex { get; set; }
        public List<CARDGeneralizationType> SelectedGeneralizationTypes { get; set; }
    }
}
