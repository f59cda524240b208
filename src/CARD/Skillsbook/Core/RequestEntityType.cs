/*
 * Kinds of entity a request covers: appointments (1) or lessons (2).
 */
namespace CARD.Skillsbook.Core
{
    public enum RequestEntityType
    {
        Appointment = 1,
        Lessons = 2
    }
}
