/*
 * Lists the outcomes of a login attempt; each name it shares with CARDLoginStatus has the same
 * number, so an integer maps to the same name in both.
 */
using System;

namespace CARD.Core.Model
{
    [Flags]
    public enum LoginStatus
    {
        Successful=0,
        UserNotFound=1,
        InvalidPassword=2,
        SubstituteUserNotFound=3,
        Inactive=4,
        Locked=5,
        MissingPermissionToLoginAsAnotherUser=6,
        OnLeaveOfAbsence=8,
        SkillsRegistrationIncomplete=9
    }
}
