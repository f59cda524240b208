/*
 * Schedules background jobs stored as CARDEventQueue rows in SkillsbookRepository, using the
 * ICARDEvent exports that MEF finds in this assembly to decide how each row runs. After login,
 * EnqueueAllEventsAndRunAsync saves a first row for each enqueueable job and calls Run. Run reads
 * the unprocessed rows, starts a StateTimer for rows due before the next UTC midnight, and hands
 * rows already due to Process. Process either fires a row at once or parks it until SyncManager
 * reports a finished sync. Fire runs the job, marks the row processed and, for repeating jobs,
 * saves and schedules the next row.
 */
using CARD.Core.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// Manages organization and scheduling of CARD events 
    /// </summary>
    public class EventProcessor
    {
        /// <summary>
        /// Built by the field initializer, so the MEF imports and the sync subscription exist
        /// before Instance returns.
        /// </summary>
        private readonly static EventProcessor _instance = new EventProcessor();
        /// <summary>
        /// Rows held until the next finished sync; read and written only under locker.
        /// </summary>
        private Queue<CARDEventQueue> runAfterSyncQueue;
        /// <summary>
        /// Pending timers. Each is removed once it fires; Stop and Start switch all remaining ones
        /// together.
        /// </summary>
        private List<StateTimer> timers;
        
        /// <summary>
        /// Filled in initMefEventContainer with one instance per exported ICARDEvent. EventFactory
        /// expects each EventType to occur exactly once.
        /// </summary>
        [ImportMany]
        public List<ICARDEvent> allEvents { get; set; }

        private CompositionContainer eventContainter;
        public static EventProcessor Instance
        {
            get 
            { 
                return _instance; 
            }
        }
        /// <summary>
        /// Guards runAfterSyncQueue; the timers list is guarded by a lock on itself.
        /// </summary>
        private object locker = new object(); 

        /// <summary>
        /// Constructor
        /// </summary>
        private EventProcessor()
        {
            runAfterSyncQueue = new Queue<CARDEventQueue>();
            timers = new List<StateTimer>();
            // Rows parked by Process are retried each time a sync finishes.
            SyncManager.FinishedSyncing += SyncManager_FinishedSyncing;
            initMefEventContainer();
        }

        public static void EnqueueAllEventsAndRunAsync(int therapistID, UserType userType)
        {
            if(SettingsClientManager.AppSettings.VerboseLoginLogging)
                Log.WriteLine("Before EnqueueAllEventsAndRunAsync()");

            // The caller returns at once, and the enqueueing and Run happen on a task. Jobs whose
            // CanEnqueue is false get no first row; each other job's GetFirstFireDate supplies its
            // fire date.
            Task.Factory.StartNew(() =>
            {
                EventProcessor processor = EventProcessor.Instance;

                foreach (ICARDEvent cardEvent in processor.allEvents)
                {
                    if (cardEvent.CanEnqueue)
                    {
                        processor.EnqueueEvent(cardEvent.EventType, cardEvent.GetFirstFireDate(), therapistID, userType);
                    }
                }
                processor.Run(therapistID, userType);
            }).Finally(ex => 
            {
                // This handler logs the exception passed to it with a fixed message and then
                // rethrows it.
                Log.WriteLine("Error enqueuing all events", ex);
                throw ex;
            });
        }

        /// <summary>
        /// The row returned by the repository decides the result. When its DateCreatedUtc differs
        /// from the one just set, the returned row is not the one built here, and null is returned
        /// so Fire sets no second timer. The log line describes the returned row either way.
        /// </summary>
        public CARDEventQueue EnqueueEvent(CARDEventType eventType, DateTime fireDateUtc, int? therapistID, UserType userType)
        {
            CARDEventQueue newEvent = new CARDEventQueue()
            {
                EventType = eventType,
                FireDateUtc = fireDateUtc,
                TherapistID = therapistID,
                UserType = userType,
                DateCreatedUtc = DateTime.UtcNow,
            };
            CARDEventQueue savedEvent = SkillsbookRepository.SaveEventQueue(newEvent);
            if (savedEvent.DateCreatedUtc != newEvent.DateCreatedUtc)
            {
                //didn't insert because the event type already existed with a date created, just return null
                newEvent = null;
            }

            ICARDEvent instance = EventFactory(savedEvent.EventType);
            if (instance.RunAfterSync)
            {
                Log.WriteLine(String.Format("Queued event {0} will fire following next sync after {1} PST", savedEvent.EventType, savedEvent.FireDateUtc));
            }
            else
            {
                Log.WriteLine(String.Format("Queued event {0} will fire after {1} PST", savedEvent.EventType, savedEvent.FireDateUtc));
            }

            return newEvent;
        }

        public void Stop()
        {
            lock (timers)
            {
                foreach (StateTimer timer in timers)
                {
                    timer.Stop();
                }
            }
        }

        public void Start()
        {
            lock (timers)
            {
                foreach (StateTimer timer in timers)
                {
                    timer.Start();
                }
            }
        }

        public void Run(int? therapistID, UserType userType)
        {
            if (!therapistID.HasValue)
                throw new ApplicationException("Only running event processor after logged in is currently supported");
            // The repository query is keyed on the therapist, so the method refuses to run without
            // one. Every unprocessed row ends up either timed or due now.
            List<CARDEventQueue> allEventsUnprocessed = SkillsbookRepository.GetEventQueueUnprocessed(therapistID.Value, userType);
            // Read once, so an item falling due meanwhile is not both timed and immediate.
            var timedEvents = allEventsUnprocessed.Where(e => e.FireDateUtc > DateTime.UtcNow).ToList();
            var immediateEvents = allEventsUnprocessed.Except(timedEvents);
            
            //Set timers for the timed events
            foreach (CARDEventQueue timedEvent in timedEvents)
            { 
                CreateTimer(timedEvent);
            }
            //and just process the events that have already passed their fire date
            foreach (CARDEventQueue immediateEvent in immediateEvents)
            {
                // Due rows go through Process one by one on the calling thread, so a slow job
                // delays the ones after it.
                Process(immediateEvent);
            }
        }

        private void CreateTimer(CARDEventQueue eventToFireLater)
        { 
            // The cutoff is the start of the next UTC day. At 15:00 UTC, a row due at 02:00 UTC
            // tomorrow is skipped here and stays unprocessed for a later Run to read.
            if (eventToFireLater.FireDateUtc > DateTime.UtcNow.Date.AddDays(1))
                return; //only fire for the next 24 hours
            // Recomputed because time has passed since the caller's check; a negative value means
            // the row fell due in between.
            double duration = (eventToFireLater.FireDateUtc - DateTime.UtcNow).TotalMilliseconds;
            if (duration < 0)
            {
                //fire now! this is most likely because the last time it ran it ws fired in the background, just make sure it happens
                Process(eventToFireLater);
            }
            else
            {
                //register the event and create a timer for it
                StateTimer timer = new StateTimer(eventToFireLater, duration);
                // The handler finds the row through StateTimer.State, so one handler serves every
                // timer.
                timer.Elapsed += timer_Elapsed;
                timer.Start();
                lock (timers)
                {
                    timers.Add(timer);
                }
            }
        }

        /// <summary>
        /// Raised on a thread-pool thread, so the timers list is changed under its lock.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            StateTimer timer = sender as StateTimer;
            if (timer == null)
                return;
            //remove timer from list and stop
            timer.Stop();
            // State holds the row given in CreateTimer. The timer is stopped before Process
            // because System.Timers timers repeat by default and would otherwise fire the same row
            // again during a slow job.
            CARDEventQueue queueItem = (CARDEventQueue)timer.State;
            Process(queueItem);
            lock (timers)
            {
                timers.Remove(timer);
            }
        }

        void SyncManager_FinishedSyncing(object sender, EventArgs e)
        {
            //attempt firing any queue items that were requested after waiting for a sync
            lock (locker)
            {
                // Parked rows are moved to a local queue first. Rows parked again below, or parked
                // by nested Process calls on this thread (the lock is reentrant), then wait for
                // the next sync instead of looping now.
                Queue<CARDEventQueue> queueToProcess = new Queue<CARDEventQueue>();
                while (runAfterSyncQueue.Count > 0)
                {
                    queueToProcess.Enqueue(runAfterSyncQueue.Dequeue());
                }
                while (queueToProcess.Count > 0)
                {
                    var queueItem = queueToProcess.Dequeue();
                    bool fired = Fire(queueItem);
                    if (!fired)
                    {
                        // A skipped or failed row is parked again, so a job that keeps failing is
                        // retried after every sync.
                        runAfterSyncQueue.Enqueue(queueItem);
                    }
                }
            }
        }

        /// <summary>
        /// Fire's result is dropped here. A skipped or failed immediate row stays unprocessed in
        /// the repository for a later Run to read again.
        /// </summary>
        private void Process(CARDEventQueue queueItem)
        {
            ICARDEvent instance = EventFactory(queueItem.EventType);
            if (instance.RunAfterSync)
            {
                lock (locker)
                {
                    runAfterSyncQueue.Enqueue(queueItem);
                }
            }
            else
            {
                Fire(queueItem);
            }
        }

        /// <summary>
        /// Returns true only when the job ran and reported success. A job that needs sign-in while
        /// nobody is logged in is not run and reports false.
        /// </summary>
        private bool Fire(CARDEventQueue queueItem)
        { 
            ICARDEvent instance = EventFactory(queueItem.EventType);
            if (instance.RequireSignin && !LoginClientManager.IsLoggedIn)
            {
                Log.WriteLine(String.Format("Skipping event {0} since it requires login", queueItem.EventType));
                return false;
            }
            Log.WriteLine(String.Format("Firing event {0}", queueItem.EventType));
            bool success = instance.Fire(queueItem);
            if (success)
            {
                // Marking the row processed keeps later Run calls from reading it again.
                queueItem.DateProcessedUtc = DateTime.UtcNow;
                SkillsbookRepository.UpdateEventQueue(queueItem);
                //event is done, queue it up for next time in the future if it's a repeat event
                if (instance.Repeat)
                {
                    // The next row takes the same path as any other. A date before the next UTC
                    // midnight gets a timer now, and a later one waits for a future Run.
                    DateTime nextDate = instance.GetNextFireDate(queueItem);
                    CARDEventQueue newEventQueue = this.EnqueueEvent(queueItem.EventType, nextDate, queueItem.TherapistID, queueItem.UserType);
                    if (newEventQueue != null)
                    {
                        this.CreateTimer(newEventQueue);
                    }
                }
            }
            return success;
        }

        private ICARDEvent EventFactory(CARDEventType eventType)
        {
            // Single throws when no exported job, or more than one, has this type.
            return allEvents.Single(e => e.EventType == eventType);
        }

        private void initMefEventContainer()
        {
            AggregateCatalog catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new AssemblyCatalog(typeof(EventProcessor).Assembly));
            eventContainter = new CompositionContainer(catalog);
            // SatisfyImportsOnce does not recompose, so allEvents keeps the set found here.
            eventContainter.SatisfyImportsOnce(this);
        }
    }
}
