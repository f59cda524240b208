/*
 * Prompt kinds, with None as zero and Goals as 3.
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum CARDPromptType
    {
        None = 0,
        SD = 1,
        Exemplar = 2,
        Goals = 3
    }
}
