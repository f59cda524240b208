/*
 * Target exemplar levels; None is -1 and Mastered is 2, unlike in ExemplarMasteryType.
 */
namespace CARD.Skillsbook.Core.Worksheets
{
    public enum TargetExemplarType
    {
        None = -1,
        New = 0,
        Introduced = 1,
        Mastered = 2,
    }
}
