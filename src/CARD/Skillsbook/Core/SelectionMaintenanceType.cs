/*
 * Maintenance selection kinds: lesson (1) or activity (2).
 */
namespace CARD.Skillsbook.Core
{
    public enum SelectionMaintenanceType
    {
        Lesson = 1,
        Activity = 2
    }
}
