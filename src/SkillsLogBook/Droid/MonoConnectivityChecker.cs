using System;
using System.Threading.Tasks;
using CARD.Skillsbook.Core;

namespace SkillsLogBook.Droid
{
    /// <summary>
    /// The connectivity check SyncManager runs: the phone has a network and the service answers its
    /// /connect call. The answer comes back on a worker thread.
    /// </summary>
    public class MonoConnectivityChecker : ICheckConnectivityAsync
    {
        public void CheckConnectivityAsync(Action<bool> successCallback)
        {
            Task.Run(() =>
            {
                var network = MainApplication.connectivityManager?.ActiveNetworkInfo;
                successCallback(network != null && network.IsConnected && ServiceProxy.GetConnectivity() != null);
            });
        }
    }
}
