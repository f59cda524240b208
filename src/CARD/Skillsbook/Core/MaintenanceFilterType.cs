/*
 * Filter choices for maintenance lists, numbered 1 to 3, with All first.
 */
namespace CARD.Skillsbook.Core
{
    public enum MaintenanceFilterType
    {
        All = 1,
        Current = 2,
        Maintenance = 3,
    }
}
