/*
 * Job exported for EventProcessor that refreshes behavior lookups and reports the retrieval's
 * result. It needs sign-in and fires as soon as it is due. It is due immediately on first enqueue
 * and, after each success, again at midnight fourteen days later.
 */
using System;
using System.ComponentModel.Composition;
namespace CARD.Skillsbook.Core 
{
    [Export(typeof(ICARDEvent))]
    public class RetrieveBehaviorLookupsEvent : ICARDEvent
    {
        public CARDEventType EventType
        {
            get 
            {
                return CARDEventType.RetrieveBehaviorLookups;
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
            return BehaviorClientManager.RetrieveBehaviorLookups();
        }

        public DateTime GetNextFireDate(CARDEventQueue queueItem)
        {
            return DateTime.Today.AddDays(14);
        }

        public DateTime GetFirstFireDate()
        {
            return DateTime.UtcNow;
        }

        public bool CanEnqueue
        {
            get
            {
                // EnqueueAllEventsAndRunAsync checks this before saving the first row. The repeat
                // scheduling in EventProcessor.Fire does not check it, so turning the setting off
                // stops new first rows but not the repeats of existing ones.
                return SettingsClientManager.AppSettings.ShowBehaviors;
            }
        }
    }
}
