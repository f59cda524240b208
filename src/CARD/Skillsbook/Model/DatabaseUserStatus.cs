using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Answer of the user status check; the client reads no member of it yet.
    /// </summary>
    public class DatabaseUserStatus
    {
    }
}
