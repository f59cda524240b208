/*
 * Exemplar mastery levels, declared out of numeric order, so Introduced is 1.
 */
namespace CARD.Skillsbook.Core
{
    public enum ExemplarMasteryType
    {
        New = 3,
        Introduced = 1,
        Mastered = 4
    }
}
