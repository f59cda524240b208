/*
 * Kinds of prompt a trial records by number; Trial.CARDPromptID holds one of these values, and 0
 * means no prompt.
 */
using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Prompt given during a trial.
    /// </summary>
    public enum PromptType
    {
        FullPhysical = 1,
        PartialPhysical = 2,
        Echoic = 3,
        Directive = 4,
        Model = 5,
        Gestural = 6,
        Proximity = 7,
        IndirectVerbal = 8,
        StimulusManipulation = 9,
        Textual = 10
    }
}
