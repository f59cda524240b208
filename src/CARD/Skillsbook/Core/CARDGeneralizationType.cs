using System;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A generalization type (person, place or stimulus) that can be chosen for an exemplar; Key is
    /// the exemplar it is chosen for.
    /// </summary>
    public class CARDGeneralizationType : BusinessEntityAutoIncrementBase
    {
        public int Key { get; set; }
        public GeneralizationCategory GeneralizationCategory { get; set; }
        public string Name { get; set; }
        public string NameHTML { get; set; }
    }
}
