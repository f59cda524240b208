/*
 * Enforces an inactivity deadline for a logged-in user. Start sets a UTC deadline
 * SessionTimeoutMinutes ahead and arms a timer. CheckTimeout compares the clock with that deadline
 * and either re-arms the timer for the time left or times out at once, and Stop disarms it. Timer
 * expiry and CheckTimeout both end in OnSessionTimeout, which clears the deadline, logs out and
 * raises SessionTimeout, all under a lock on the single instance.
 */
using System;

namespace CARD.Skillsbook.Core
{
    public class SessionTimeoutManager
    {
        #region Singleton
        private static readonly Lazy<SessionTimeoutManager> _instance = new Lazy<SessionTimeoutManager>(() => new SessionTimeoutManager());
        public static SessionTimeoutManager Instance
        {
            get
            {
                return _instance.Value;
            }
        }
        #endregion

        private System.Timers.Timer timer;
        private DateTime? sessionTimeoutDateUtc;

        public event EventHandler SessionTimeout;

        private SessionTimeoutManager()
        {
            // This interval is replaced before each start, and the timer stays off until Start or
            // CheckTimeout starts it.
            timer = new System.Timers.Timer(TimeSpan.FromMinutes(SettingsClientManager.AppSettings.SessionTimeoutMinutes).TotalMilliseconds);
            timer.Enabled = false;
            timer.Elapsed += timer_Elapsed;

            this.sessionTimeoutDateUtc = null;
        }

        public void Start()
        {
            lock (this)
            {
                // Stopping first makes a repeated Start push the deadline forward instead of
                // leaving an older countdown running.
                timer.Stop();

                if (LoginClientManager.IsLoggedIn)
                {
                    DateTime lastActive = DateTime.UtcNow;
                    sessionTimeoutDateUtc = lastActive.AddMinutes(SettingsClientManager.AppSettings.SessionTimeoutMinutes);
                    // Equals the configured minutes in milliseconds, e.g. 15 minutes gives 900000.
                    timer.Interval = (sessionTimeoutDateUtc.Value - lastActive).TotalMilliseconds;
                    Log.WriteLine("timer.Interval : {0}", timer.Interval);
                    Log.WriteLine("timer.Interval : sessionTimeoutDateUtc.Value: {0}", sessionTimeoutDateUtc.Value);
                    Log.WriteLine("timer.Interval : lastActive: {0}", lastActive);
                    timer.Start();
                }
            }
        }

        public void CheckTimeout()
        {
            lock (this)
            {
                if (LoginClientManager.IsLoggedIn)
                {
                    // A missing deadline while logged in is treated as already expired.
                    if (sessionTimeoutDateUtc == null || DateTime.UtcNow > sessionTimeoutDateUtc.Value)
                    {
                        // Should have been taken care of by the Session Timeout Timer.  Make sure we logout.
                        if (sessionTimeoutDateUtc == null)
                        {
                            Log.WriteLine("CheckTimeout() : sessionTimeoutDate == null when it was expected to be set.");
                        }

                        // Monitor locks are reentrant, so OnSessionTimeout taking the same lock
                        // here does not block.
                        OnSessionTimeout(false);
                    }
                    else
                    {
                        // This will "restart" the timer and notify it when we need to.
                        timer.Interval = (sessionTimeoutDateUtc.Value - DateTime.UtcNow).TotalMilliseconds;
                        timer.Start();
                    }
                }
                else
                {
                    timer.Stop();
                }
            }
        }

        public void Stop()
        {
            lock (this)
            {
                timer.Stop();
            }
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread, so it relies on OnSessionTimeout taking the lock
            // before touching state.
            OnSessionTimeout(true);
        }

        private void OnSessionTimeout(bool timerElapsed)
        {
            lock (this)
            {
                timer.Stop();

                DateTime? timeoutDateUtc = sessionTimeoutDateUtc;
                // Until Start sets a new deadline, any CheckTimeout while logged in times out at
                // once.
                sessionTimeoutDateUtc = null;
                if (LoginClientManager.IsLoggedIn)
                {
                    Log.Checkpoint("Session Timeout");

                    if (timerElapsed)
                        Log.WriteLine("Session Timeout - Timer Elapsed.  Timeout Date UTC:{0}", timeoutDateUtc);
                    else
                        Log.WriteLine("Session Timeout - App activated after timeout");

                    Log.WriteLine("Prevented Logout due to Session Timeout for CYVATOR users");

                    LoginClientManager.Logout();

                    // Subscribers run while the lock is held, on whichever thread triggered the
                    // timeout.
                    if (SessionTimeout != null)
                    {
                        SessionTimeout(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
