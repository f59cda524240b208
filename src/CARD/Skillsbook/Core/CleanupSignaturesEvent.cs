/*
 * Weekly housekeeping job that EventProcessor finds through its MEF export and fires as soon as it
 * is due, without needing sign-in or waiting for a sync. When fired it asks the signature manager
 * to clean up signatures against a cutoff one month before today. It always reports success, so
 * the next row is always requested: nine days after the initial enqueue, then seven days after
 * each run.
 */
using System;
using System.ComponentModel.Composition;

namespace CARD.Skillsbook.Core 
{
    [Export(typeof(ICARDEvent))]
    public class CleanupSignaturesEvent : ICARDEvent
    {
        public CARDEventType EventType
        {
            get 
            {
                return CARDEventType.CleanupSignatures;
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
            // AddMonths clamps to the month's end, so fired on 31 March the cutoff is 28 or 29
            // February.
            SignatureClientManager.CleanupSignatures(DateTime.Today.AddMonths(-1));
            return true;
        }

        public DateTime GetNextFireDate(CARDEventQueue queueItem)
        {
            return DateTime.Today.AddDays(7);
        }

        public DateTime GetFirstFireDate()
        {
            return DateTime.Today.AddDays(9);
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
