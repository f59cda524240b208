/*
 * System.Timers.Timer that carries a read-only object set at construction, so a shared Elapsed
 * handler such as EventProcessor's can tell which queued item its timer belongs to.
 */
using System;
using System.Timers;

namespace CARD.Skillsbook.Core
{
    public class StateTimer : Timer
    {
        private Object state;
        public StateTimer(Object state, double interval) : base(interval)
        {
            this.state = state;
        }
        public Object State
        {
            get 
            {
                return this.state;
            }
        }
    }
}
