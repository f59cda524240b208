/*
 * Job exported for EventProcessor under the RetrievePayPeriods type; it needs sign-in and fires as
 * soon as it is due. Fire reports success without doing other work, so each due row is just marked
 * processed and a new row is set for midnight six months later.
 */
using System;
using System.ComponentModel.Composition;
namespace CARD.Skillsbook.Core 
{
    [Export(typeof(ICARDEvent))]
    public class RetrievePayPeriodsEvent : ICARDEvent
    {
        public CARDEventType EventType
        {
            get 
            {
                return CARDEventType.RetrievePayPeriods;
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
                return false;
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
            return true;
        }

        public DateTime GetNextFireDate(CARDEventQueue queueItem)
        {
            // AddMonths clamps to the month's end, so fired on 31 August the next row is due on 28
            // or 29 February.
            return DateTime.Today.AddMonths(6);
        }

        public DateTime GetFirstFireDate()
        {
            return DateTime.Now;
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
