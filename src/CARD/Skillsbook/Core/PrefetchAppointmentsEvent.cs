/*
 * Daily job exported for EventProcessor that prefetches appointments from the current local time
 * and reports the prefetch's result. It needs sign-in, and because RunAfterSync is true,
 * EventProcessor parks it until a sync finishes instead of firing it when due. The first row is
 * due at enqueue time, so the next Run treats it as immediate. Each success sets the next row for
 * midnight of the following day, while a false result leaves the row parked for the next sync.
 */
using System;
using System.ComponentModel.Composition;

namespace CARD.Skillsbook.Core 
{
    [Export(typeof(ICARDEvent))]
    public class PrefetchAppointmentsEvent : ICARDEvent
    {
        public CARDEventType EventType
        {
            get 
            {
                return CARDEventType.PrefetchAppointments;
            }
        }

        public bool Repeat
        {
            get 
            {
                return true;
            }
        }

        public bool WaitForOnline
        {
            get
            {
                return true;
            }
        }

        public bool RunAfterSync
        {
            get
            {
                return true;
            }
        }

        public bool RequireSignin
        {
            get
            {
                return true;
            }
        }

        public bool Fire(CARDEventQueue queueItem)
        {
            return AppointmentClientManager.PrefetchAppointments(DateTime.Now);
        }

        public DateTime GetNextFireDate(CARDEventQueue queueItem)
        {
            return DateTime.Today.AddDays(1);
        }

        public DateTime GetFirstFireDate()
        {
            return DateTime.UtcNow;
        }

        public bool CanEnqueue
        {
            get
            {
                return true;
            }
        }
    }
}
