/*
 * Lists kinds of permission numbered 1 to 7, from View to Other.
 */
using System;

namespace CARD.Core.Model
{
    [Flags]
    public enum PermissionType
    {
        View = 1,
        Create = 2,
        Edit = 3,
        Delete = 4,
        Manage = 5,
        Action = 6,
        Other = 7
    }
}
