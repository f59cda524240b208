/*
 * Checks that the process-wide session timeout manager raises its timeout and signs the user out
 * when no countdown is running. It also checks that the manager leaves the session alone once
 * Start has begun a countdown. The test uses the shared store helpers, so it belongs to the Store
 * collection.
 */
using System;
using CARD.Skillsbook.Core;
using Xunit;

namespace CARD.Tests
{
    [Collection("Store")]
    public class SessionTimeoutTests
    {
        public SessionTimeoutTests()
        {
            Store.Reset();
            Store.StoreLogin("secret");
        }

        /// <summary>
        /// The manager is one per process and this is its only test, so no countdown has been
        /// started when it begins.
        /// </summary>
        [Fact]
        public void A_session_without_a_countdown_times_out_and_a_started_one_is_kept()
        {
            var manager = SessionTimeoutManager.Instance;
            int timeouts = 0;
            // The handler only counts raised events; it is detached in finally because the manager
            // outlives the test.
            EventHandler onTimeout = (sender, e) => timeouts++;
            manager.SessionTimeout += onTimeout;
            try
            {
                Store.SignIn("secret");
                // With no countdown started, a single check times the session out at once.
                manager.CheckTimeout();
                Assert.Equal(1, timeouts);
                Assert.False(LoginClientManager.IsLoggedIn);

                Store.SignIn("secret");
                manager.Start();
                manager.CheckTimeout();
                // The count stays at one, because after Start the check raises nothing.
                Assert.Equal(1, timeouts);
                Assert.True(LoginClientManager.IsLoggedIn);
            }
            finally
            {
                // Stopping the countdown keeps it from firing later in the same process.
                manager.Stop();
                manager.SessionTimeout -= onTimeout;
            }
        }
    }
}
