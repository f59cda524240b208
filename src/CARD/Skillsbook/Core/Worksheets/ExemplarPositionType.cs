/*
 * Marks an exemplar as current (0) or upcoming (1).
 */
namespace CARD.Skillsbook.Core.Worksheets
{
    public enum ExemplarPositionType
    {
        Current = 0,
        Upcoming = 1,
    }
}
