/*
 * Database states: new, old or not found, numbered 1 to 3.
 */
namespace CARD.Skillsbook.Model
{
    public enum DBStatus
    {
        NewDB = 1,
        OldDB = 2,
        NotFound = 3
    }
}
