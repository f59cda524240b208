/*
 * Weekly housekeeping job that EventProcessor finds through its MEF export and fires as soon as it
 * is due, without needing sign-in or waiting for a sync. When fired it asks the application log
 * manager to clean up logs against a cutoff one week before today. It always reports success, so
 * it always asks to be rescheduled: first eleven days after the initial enqueue, then seven days
 * after each run.
 */
using System;
using System.ComponentModel.Composition;
namespace CARD.Skillsbook.Core
{
    [Export(typeof(ICARDEvent))]
    public class CleanupLogsEvent : ICARDEvent
    {
        public CARDEventType EventType
        {
            get 
            {
                return CARDEventType.CleanupLogs;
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
                return false;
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
                return false;
            }
        }

        public bool Fire(CARDEventQueue queueItem)
        {
            // The cutoff is local midnight seven days back, e.g. fired on the 20th it passes
            // midnight of the 13th.
            ApplicationLogClientManager.Instance.CleanupLogs(DateTime.Today.AddDays(-7));
            return true;
        }

        public DateTime GetNextFireDate(CARDEventQueue queueItem)
        {
            // Counted from the day it fires, not from the previous fire date; fired on the 20th,
            // the next row is due at midnight of the 27th.
            return DateTime.Today.AddDays(7);
        }

        public DateTime GetFirstFireDate()
        {
            return DateTime.Today.AddDays(11);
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
