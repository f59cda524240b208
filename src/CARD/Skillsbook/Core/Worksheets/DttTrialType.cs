/*
 * Trial modes numbered from zero with None as -1; these numbers differ from DiscreteTrialType's.
 */
namespace CARD.Skillsbook.Core.Worksheets
{
    public enum DttTrialType
    {
        None = -1,
        Mass_Trial = 0,
        Expanded_Trial = 1,
        Random_Rotation = 2,
    }
}
