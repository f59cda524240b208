using System;

namespace CARD.Core.Model
{
    /// <summary>
    /// Kind of account that signs in. Stored in SQLite columns and sent to the service as a
    /// number, so the values must stay fixed.
    /// </summary>
    public enum UserType
    {
        Employee = 1,
        CretaceousUser = 2
    }
}
