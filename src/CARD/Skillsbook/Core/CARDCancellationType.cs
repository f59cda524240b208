/*
 * Who cancelled an appointment; the values match CancellationType by name.
 */
namespace CARD.Skillsbook.Core
{
    public enum CARDCancellationType
    {
        Therapist = 1,
        Client = 2,
        Corporate = 3
    }
}
