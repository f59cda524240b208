/*
 * Icon shown with a message; the implicit values run from zero for Success.
 */
namespace CARD.Skillsbook.Core
{
    public enum MessageIconType
    {
        Success,
        Info,
        Error
    }
}
