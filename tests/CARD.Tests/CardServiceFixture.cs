using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using Microsoft.AspNetCore.Builder;
using Xunit;

// The library keeps its store, sign-in and online state in static members, so the test classes
// (online and offline) must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CARD.Tests
{
    /// <summary>
    /// The online tests share one running service stand-in.
    /// </summary>
    [CollectionDefinition("CardService")]
    public class CardServiceCollection : ICollectionFixture<CardServiceFixture>
    {
    }

    /// <summary>
    /// Starts the service stand-in (stubs/CardService) in this process on a free loopback port and
    /// points the library at it through the CARD_SERVICE_URL variable, which
    /// CARDApplicationSetting.Url reads.
    /// </summary>
    public class CardServiceFixture : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "card-online-tests-" + Guid.NewGuid().ToString("N"));
        readonly ServiceHost host = ServiceHost.Start();

        public CardServiceFixture()
        {
            Environment.SetEnvironmentVariable("CARD_SERVICE_URL", host.Url);
        }

        /// <summary>
        /// The stand-in's data, with what has been posted to it.
        /// </summary>
        public CardService.Store Service
        {
            get { return host.Store; }
        }

        /// <summary>
        /// An empty local store, signed out and online.
        /// </summary>
        public void Reset()
        {
            Directory.CreateDirectory(folder);
            SkillsbookRepository.DatabaseFolder = folder;
            SyncManager.SetReachability(false);
            LoginClientManager.Logout();
            LoginClientManager.Init();
            SettingsClientManager.Dispose();
            SkillsbookRepository.RecreateDatabase();
            CARDApplicationSetting.Url = null;
            SyncManager.SetReachability(true);
        }

        public CARDLoginStatus SignIn(string username, string password)
        {
            return LoginClientManager.Login(username, password, UserType.Employee, AppType.SkillsLogBook, "", "");
        }

        /// <summary>
        /// Stops the stand-in and leaves the library signed out, offline and with its store closed.
        /// </summary>
        public void Dispose()
        {
            SyncManager.SetReachability(false);
            LoginClientManager.Logout();
            LoginClientManager.Init();
            SettingsClientManager.Dispose();
            SkillsbookRepository.RecreateDatabase();
            Environment.SetEnvironmentVariable("CARD_SERVICE_URL", null);
            host.Dispose();
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// One running service stand-in on a free loopback port.
    /// </summary>
    public sealed class ServiceHost : IDisposable
    {
        WebApplication app;

        public CardService.Store Store { get; private set; }
        public string Url { get; private set; }

        public static ServiceHost Start()
        {
            var app = CardService.Program.Create(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" }, out CardService.Store store);
            app.StartAsync().GetAwaiter().GetResult();
            return new ServiceHost { app = app, Store = store, Url = app.Urls.First() };
        }

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)app).Dispose();
        }
    }

    /// <summary>
    /// The connectivity check of the tests: the service at the address answers its /connect call.
    /// </summary>
    public class ServiceConnectivityChecker : ICheckConnectivityAsync
    {
        readonly string url;

        public ServiceConnectivityChecker(string url)
        {
            this.url = url;
        }

        public void CheckConnectivityAsync(Action<bool> successCallback)
        {
            Task.Run(async () =>
            {
                bool answered;
                try
                {
                    using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                    using (var response = await http.GetAsync(url + "/connect"))
                    {
                        answered = response.IsSuccessStatusCode;
                    }
                }
                catch (Exception)
                {
                    answered = false;
                }
                successCallback(answered);
            });
        }
    }
}
