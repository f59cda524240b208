/*
 * Generalization categories with display texts; None is zero, and Stimulus displays as Stimuli.
 */
using System.ComponentModel;

namespace CARD.Skillsbook.Core
{
    public enum GeneralizationCategory
    {
        [Description("None")]
        None = 0,
        [Description("Person")]
        Person = 1,
        [Description("Place")]
        Place = 2,
        [Description("Stimuli")]
        Stimulus = 3
    }
}
