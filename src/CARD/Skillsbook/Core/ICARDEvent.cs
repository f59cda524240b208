/*
 * Contract for a queued event of one CARDEventType: Fire runs it for its queue item, and the
 * fire-date methods give its first and following run times.
 */
using System;

namespace CARD.Skillsbook.Core
{
    public interface ICARDEvent
    {
        CARDEventType EventType { get; }
        bool Repeat { get; }
        bool WaitForOnline { get; }
        bool RunAfterSync { get; }
        bool RequireSignin { get; }

        bool Fire(CARDEventQueue queueItem);

        DateTime GetFirstFireDate();
        DateTime GetNextFireDate(CARDEventQueue queueItem);
        bool CanEnqueue { get; }
    }
}
