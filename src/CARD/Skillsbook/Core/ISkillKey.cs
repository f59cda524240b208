/*
 * Identifies a skill by its own ID and by its parent skill ID.
 */
namespace CARD.Skillsbook.Core
{
    public interface ISkillKey
    {
        int SkillID { get; set; }
        int ParentSkillID { get; set; }
    }
}
