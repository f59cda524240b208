/*
 * Names the four parts of a version number by zero-based position, Major first.
 */
namespace CARD.Core.Utilities
{
    public enum VersionNumberType
    {
        MAJOR = 0,
        MINOR = 1,
        BUILD = 2,
        REVISION = 3
    }
}
