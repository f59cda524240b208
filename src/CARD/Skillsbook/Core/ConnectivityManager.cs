/*
 * Tracks whether the app is online by running a pluggable asynchronous check, either on demand or
 * from a periodic timer that stays off until Start or IsEnabled turns it on. Every result passes
 * through OnConnectivityChanged, which stores the new state, raises ConnectivityChanged only when
 * the state flips, and raises ConnectivityResponse after every result. The isChecking flag is set
 * before a check starts and cleared when its callback returns, which keeps checks from
 * overlapping. Timer ticks are skipped while ServiceProxy reports a request in flight.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace CARD.Skillsbook.Core
{
    public class ConnectivityManager
    {
        private static TimeSpan TIMEOUT = SettingsClientManager.AppSettings.ConnectivityCheckTimeout;
        public event EventHandler ConnectivityChanged;
        public event EventHandler ConnectivityResponse;
        private string host;
        private System.Timers.Timer timer;
        private bool isChecking;
        private bool isConnected;
        private bool isEnabled;
        private ICheckConnectivityAsync connectivityChecker;

        /// <summary>
        /// checkFrequency becomes the timer interval in milliseconds. The handler is attached once
        /// here, so Start, Stop and IsEnabled only switch the timer on and off.
        /// </summary>
        public ConnectivityManager(string host, System.TimeSpan checkFrequency, ICheckConnectivityAsync checker)
        {
            connectivityChecker = checker;
            this.host = host;
            timer = new System.Timers.Timer(checkFrequency.TotalMilliseconds);
            timer.Enabled = false;
            timer.Elapsed += timer_Elapsed;
            isChecking = false;
            isConnected = false;
        }

        public bool IsConnected
        {
            get 
            {
                return isConnected;
            }
        }

        /// <summary>
        /// The getter reads the timer itself, which timer_Elapsed switches off for the length of a
        /// check. The setter also records the wanted state in isEnabled, so the handler can restore
        /// it afterwards.
        /// </summary>
        public bool IsEnabled
        {
            get 
            {
                return timer.Enabled;
            }
            set 
            {
                isEnabled = value;
                timer.Enabled = value;
            }
        }

        public void Start()
        {
            isEnabled = true;
            timer.Start();
        }

        public void Stop()
        {
            isEnabled = false;
            timer.Stop();
        }

        /// <summary>
        /// Starts a check at once unless one is already running; in that case the call is dropped,
        /// not queued.
        /// </summary>
        public void TryConnect()
        {
            canConnectServiceAsync();
        }

        /// <summary>
        /// The caller returns immediately; the wait runs on a thread-pool task and is truncated to
        /// whole milliseconds.
        /// </summary>
        public void TryConnectAsync(TimeSpan waitBeforeConnecting)
        {
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep((int)waitBeforeConnecting.TotalMilliseconds);
                TryConnect();
            });
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Paused during the check so ticks do not pile up, then resumed unless stopped meanwhile.
            timer.Enabled = false;
            if (!ServiceProxy.IsRequesting)
            {
                TryConnect();
            }
            timer.Enabled = isEnabled;
        }

        protected void OnConnectivityChanged(bool newIsConnected)
        {
            // Equal repeated results never raise ConnectivityChanged. The new state is stored even
            // with no subscriber, but the log line is written only when there is one.
            if (newIsConnected != isConnected)
            {
                isConnected = newIsConnected;
                if (ConnectivityChanged != null)
                {
                    Log.WriteLine("Connectivity Changed: " + (isConnected ? "Online" : "OFFLINE"));
                    ConnectivityChanged(this, EventArgs.Empty);
                }
            }
            // Raised after every result, changed or not.
            if (ConnectivityResponse != null)
            {
                ConnectivityResponse(this, EventArgs.Empty);
            }
        }

        private bool canConnectHost()
        {
            isChecking = true;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + host);
            request.KeepAlive = false;
            request.Timeout = -1;
            request.ProtocolVersion = HttpVersion.Version10;
            request.AllowWriteStreamBuffering = false;
            try
            {
                request.GetResponse();
                OnConnectivityChanged(true);
            }
            catch (WebException e)
            {
                // ProtocolError means the server answered with an HTTP error status, so the host
                // is reachable and counts as online. Any other failure, such as name resolution or
                // a refused connection, counts as offline.
                if (e.Status == WebExceptionStatus.ProtocolError)
                    OnConnectivityChanged(true);
                else
                    OnConnectivityChanged(false);
            }
            catch (Exception)
            { 
                OnConnectivityChanged(false);
            }
            isChecking = false;
            return isConnected;
        }

        private void canConnectServiceAsync()
        {
            // The flag is checked and set under the lock, so two checks cannot overlap.
            lock (this)
            {
                if (!isChecking)
                {
                    isChecking = true;
                    // The callback may run on another thread after the lock is released. It
                    // publishes the result before clearing isChecking, so no new check starts
                    // before listeners have seen this one.
                    connectivityChecker.CheckConnectivityAsync(success => 
                    {
                        OnConnectivityChanged(success);
                        isChecking = false;
                    });
                }
            }
        }
    }
}
