/*
 * Splits selected skills into targets (1) and distractors (2).
 */
namespace CARD.Skillsbook.Core
{
    public enum SelectionSkillType
    {
        Targets = 1,
        Distractors = 2
    }
}
