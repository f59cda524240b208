/*
 * Distinguishes a program checklist (1) from a maintenance checklist (2).
 */
namespace CARD.Skillsbook.Core
{
    public enum ChecklistType
    {
        ProgramChecklist = 1,
        MaintenanceChecklist = 2
    }
}
