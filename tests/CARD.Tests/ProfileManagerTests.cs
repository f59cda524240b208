/*
 * Checks profile calls that go to the service: other therapists' profiles, pay periods, and device
 * queries that run on the local store and post their results. Each test resets the shared fixture
 * and signs in first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    [Collection("CardService")]
    public class ProfileManagerTests
    {
        readonly CardServiceFixture service;

        public ProfileManagerTests(CardServiceFixture service)
        {
            this.service = service;
            service.Reset();
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("alex.rivera", "rivera101"));
        }

        [Fact]
        public void Other_therapists_profiles_come_from_the_service_unless_local_only()
        {
            // ID 102 is listed twice, yet only two profiles come back for these three IDs, so the
            // duplicate is returned once.
            var ids = new List<int> { 102, 103, 102 };

            // The local-only lookup finds nothing, because the local store holds no profile for
            // these IDs.
            Assert.Empty(ProfileClientManager.GetProfiles(ids, true));
            Assert.Equal(new[] { "Arizona", "Texas" }, ProfileClientManager.GetProfiles(ids, false).Select(p => p.StateName).OrderBy(n => n));
        }

        [Fact]
        public void Pay_periods_come_from_the_service_in_date_order()
        {
            var periods = ProfileClientManager.GetPayPeriods();

            Assert.Equal(new[] { 41, 42, 43 }, periods.Select(p => p.ID));
            // The first period starts 28 days before today, and the IDs must come back in that
            // date order.
            Assert.Equal(DateTime.Today.AddDays(-28), periods[0].StartDate);
        }

        [Fact]
        public void A_device_query_runs_on_the_local_store_and_its_results_reach_the_service()
        {
            // The command reads the local login table, so its results must contain the signed-in
            // user's name.
            var query = new DeviceQuery { QueryID = 61, CommandText = "SELECT Username FROM CARDTherapistLogin" };

            ProfileClientManager.ProcessAndPostQueries(new List<DeviceQuery> { query }, LoginClientManager.UserContext);

            Assert.Contains("alex.rivera", service.Service.Queries.Single(q => q.QueryID == 61).Results);
        }
    }
}
