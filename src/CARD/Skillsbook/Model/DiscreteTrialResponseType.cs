/*
 * Trial responses with display texts; Correct is zero, Incorrect is 1 and NoResponse is 2.
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum DiscreteTrialResponseType
    {
        [EnumDescription("Correct")]
        Correct = 0,
        [EnumDescription("Incorrect")]
        Incorrect = 1,
        [EnumDescription("No Response")]
        NoResponse = 2
    }
}
