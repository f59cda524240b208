/*
 * Groups of skills within a trial set, numbered 1 to 5.
 */
namespace CARD.Skillsbook.Core
{
    public enum TrialSetSkillType
    {
        Upcoming = 1,
        Shuffled = 2,
        Original = 3,
        TrialExemplars = 4,
        TrialSD = 5
    }
}
