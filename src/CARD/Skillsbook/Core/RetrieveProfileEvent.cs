/*
 * Weekly job exported for EventProcessor that reloads the signed-in therapist's profile; it needs
 * sign-in and fires as soon as it is due. The first row is due at midnight seven days after
 * enqueue, and each success sets the next row for midnight seven days after the firing day.
 */
using System;
using System.ComponentModel.Composition;

namespace CARD.Skillsbook.Core 
{
    [Export(typeof(ICARDEvent))]
    public class RetrieveProfileEvent : ICARDEvent
    {
        public CARDEventType EventType
        {
            get 
            {
                return CARDEventType.RetrieveProfile;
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
            // Success means GetProfile returned a profile for LoginClientManager.TherapistID. A
            // null result leaves the row unprocessed, with no next row queued.
            return ProfileClientManager.GetProfile(LoginClientManager.TherapistID, false) != null;
        }

        public DateTime GetNextFireDate(CARDEventQueue queueItem)
        {
            return DateTime.Today.AddDays(7);
        }

        public DateTime GetFirstFireDate()
        {
            return DateTime.Today.AddDays(7);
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
