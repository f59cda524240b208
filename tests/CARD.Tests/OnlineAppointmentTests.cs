/*
 * Checks AppointmentClientManager and PatientClientManager against the service fixture, which each
 * test resets and signs a therapist into first. The day's appointments are fetched from the
 * service, stored locally and recorded in the request log. When reachability is turned off, a
 * later fetch is expected to fall back on what was stored. Creation, day reset and day stats are
 * checked both in the returned values and in the fixture's own data.
 */
using System;
using System.Linq;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    [Collection("CardService")]
    public class OnlineAppointmentTests
    {
        readonly CardServiceFixture service;

        public OnlineAppointmentTests(CardServiceFixture service)
        {
            this.service = service;
            service.Reset();
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("alex.rivera", "rivera101"));
        }

        [Fact]
        public void The_days_appointments_come_from_the_service_are_stored_and_logged_as_fresh()
        {
            var appointments = AppointmentClientManager.GetAppointmentsForDay(DateTime.Today);

            // The order is not asserted, so the IDs are sorted before comparison.
            Assert.Equal(new[] { 7004, 7005 }, appointments.Select(a => a.AppointmentID).OrderBy(id => id));
            Assert.Equal("Mia Lopez", appointments.Single(a => a.AppointmentID == 7004).PatientName);
            Assert.Equal(2, AppointmentClientManager.GetAppointmentsForDay(DateTime.Today, true).Count);
            // A five-minute freshness window, with the count just returned: the fetch that just
            // succeeded is logged as LastRequestSuccess with two items.
            var log = RequestLogClientManager.GetRequestLogInfo(RequestEntityType.Appointment, DateTime.Today, TimeSpan.FromMinutes(5), appointments.Count);
            Assert.True(log.IsFresh);
            Assert.Equal(RequestLogType.LastRequestSuccess, log.RequestType);
            Assert.Equal(2, log.ItemReturned);

            // With the service unreachable, the log is expected to report the earlier successful
            // request, still fresh within the five minutes.
            SyncManager.SetReachability(false);
            AppointmentClientManager.GetAppointmentsForDay(DateTime.Today);
            log = RequestLogClientManager.GetRequestLogInfo(RequestEntityType.Appointment, DateTime.Today, TimeSpan.FromMinutes(5), appointments.Count);
            Assert.Equal(RequestLogType.PreviousRequestSuccess, log.RequestType);
            Assert.True(log.IsFresh);
        }

        [Fact]
        public void CreateAppointment_returns_the_services_new_appointment()
        {
            var start = DateTime.Today.AddDays(4).AddHours(16);

            var created = AppointmentClientManager.CreateAppointment(502, start, start.AddHours(1));

            // The appointment is read back from the fixture's data to confirm the service stored
            // it for signed-in therapist 101.
            var stored = service.Service.Appointment(created.AppointmentID);
            Assert.Equal(502, stored.PatientID);
            Assert.Equal(101, stored.TherapistID);
            Assert.Equal(start, created.ScheduledStartTime);
            Assert.Equal(CARDAppointmentState.Scheduled, created.State);
            Assert.NotNull(AppointmentClientManager.GetAppointmentLocally(created.AppointmentID));
        }

        [Fact]
        public void ResetAppointmentsForDay_sets_the_days_appointments_back_to_scheduled_on_the_service()
        {
            // A second therapist is signed in, and yesterday's appointments are fetched so they
            // exist locally before the reset.
            service.Reset();
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("bea.chen", "chen102"));
            AppointmentClientManager.GetAppointmentsForDay(DateTime.Today.AddDays(-1));
            // A signature for appointment 7101 is saved first, and after the reset it is still
            // expected among the dirty signature rows.
            SignatureClientManager.SaveSignature(new CARDSignature { AppointmentID = 7101, UserType = UserType.Employee, SignatureType = SignatureType.Therapist });

            Assert.True(AppointmentClientManager.ResetAppointmentsForDay(DateTime.Today));
            Assert.Contains(SkillsbookRepository.GetDirtyRows(RepositoryTable.Signature, SettingsClientManager.AppSettings.ServiceType), r => r.AppointmentID == 7101);

            // On the service, appointment 7102 is expected back in Scheduled with no therapist
            // signature captured.
            var reset = service.Service.Appointment(7102);
            Assert.Equal(AppointmentState.Scheduled, reset.State);
            Assert.False(reset.IsTherapistSignatureCaptured);
        }

        [Fact]
        public void Day_stats_come_from_the_service()
        {
            var stats = AppointmentClientManager.GetAppointmentDayStatsForRange(DateTime.Today.AddDays(-3), DateTime.Today.AddDays(3));

            // Stats are per date: two appointments today and one three days ago are expected from
            // the fixture's data.
            Assert.Equal(2, stats.Single(s => s.Date == DateTime.Today).AppointmentCount);
            Assert.Equal(1, stats.Single(s => s.Date == DateTime.Today.AddDays(-3)).AppointmentCount);
        }

        [Fact]
        public void The_therapists_patients_come_from_the_service()
        {
            var patients = PatientClientManager.GetPatients(false);

            Assert.Equal(new[] { "Mia Lopez", "Noah Patel" }, patients.Select(p => p.PatientName).OrderBy(n => n));
        }
    }
}
