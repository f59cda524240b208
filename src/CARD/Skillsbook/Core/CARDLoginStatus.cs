/*
 * Login outcomes; values 0 to 9 match LoginStatus by name, add 7, and values from 100 cover
 * outcomes outside that shared set.
 */
namespace CARD.Skillsbook.Core
{
    public enum CARDLoginStatus
    {
        Successful = 0,
        UserNotFound = 1,
        InvalidPassword = 2,
        SubstituteUserNotFound = 3,
        Inactive = 4,
        Locked = 5,
        MissingPermissionToLoginAsAnotherUser = 6,
        MissingPermissionToLoginToEnvironment = 7,
        OnLeaveOfAbsence = 8,
        SkillsRegistrationIncomplete = 9,
        CouldNotLoadProfile = 100,
        Failed = 101,
        LockedForNMinutes = 102
    }
}
