/*
 * Persistence modes Sticky and Paused, numbered 1 and 2.
 */
namespace CARD.Skillsbook.Core
{
    public enum PersistenceType
    {
        Sticky = 1,
        Paused = 2
    }
}
