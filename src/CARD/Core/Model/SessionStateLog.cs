using System;

namespace CARD.Core.Model
{
    /// <summary>
    /// Imported with using static by AppointmentClientManager; it has no members yet.
    /// </summary>
    public static class SessionStateLog
    {
    }
}
