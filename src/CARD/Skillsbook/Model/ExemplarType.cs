/*
 * Exemplar origins: Pushed 1, Kickstarter 2, TrialHistoryOnly 3.
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum ExemplarType
    {
        Pushed = 1,
        Kickstarter = 2,
        TrialHistoryOnly = 3
    }
}
