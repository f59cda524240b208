/*
 * Styles of a maintenance list cell: title, bold title or detail.
 */
namespace CARD.Skillsbook.Core
{
    public enum MaintenanceCellType
    {
        Title = 1,
        BoldTitle = 2,
        Detail = 3
    }
}
