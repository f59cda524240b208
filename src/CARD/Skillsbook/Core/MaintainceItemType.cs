/*
 * Kinds of maintenance item: exemplar (1), teaching step (2) or activity (3).
 */
namespace CARD.Skillsbook.Core
{
    public enum MaintainceItemType
    {
        Exemplar = 1,
        TeachingStep = 2,
        Activity = 3
    }
}
