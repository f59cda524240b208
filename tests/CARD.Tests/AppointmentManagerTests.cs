using System;
using System.Linq;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    [Collection("Store")]
    public class AppointmentManagerTests
    {
        /// <summary>
        /// Today at 09:00; every appointment built below runs from 09:00 to 11:00 on this day.
        /// </summary>
        static readonly DateTime Nine = DateTime.Today.AddHours(9);

        public AppointmentManagerTests()
        {
            Store.Reset();
            Store.StoreLogin("secret");
            Store.SignIn("secret");
        }

        /// <summary>
        /// Every built appointment has ID 30, and the facts use that ID to read back the stored row
        /// and to attach signatures.
        /// </summary>
        static CARDAppointment Appointment(CARDAppointmentState state)
        {
            return new CARDAppointment { AppointmentID = 30, PatientID = 12, TherapistID = 7, UserType = UserType.Employee, State = state, ScheduledStartTime = Nine, ScheduledEndTime = Nine.AddHours(2) };
        }

        /// <summary>
        /// Assert.Single fails the fact unless exactly one dirty appointment row is queued, so a
        /// second save of appointment 30 must update its queued row and not add another.
        /// </summary>
        static TableDirtyRow QueuedRow()
        {
            return Assert.Single(SkillsbookRepository.GetDirtyRows(RepositoryTable.Appointment, ServiceType.Development, UserType.Employee));
        }

        [Fact]
        public void A_reason_is_needed_when_a_time_is_off_schedule_by_the_grace_minutes_and_the_setting_asks()
        {
            var settings = SettingsClientManager.AppSettings;
            settings.ReasonRequiredWhenTherapistNotOnTime = true;
            settings.TherapistNotOnTimeGraceMinutes = 5;
            var appointment = Appointment(CARDAppointmentState.Stopped);
            // 299 seconds late is one second under the 5 grace minutes (300 s), and the end is on
            // schedule, so no reason is asked at 421.
            appointment.ActualStartTime = appointment.ActualStartTimeAudit = Nine.AddSeconds(299);
            appointment.ActualEndTime = appointment.ActualEndTimeAudit = appointment.ScheduledEndTime;

            Assert.False(AppointmentClientManager.IsReasonRequiredForNotBeingOnSchedule(appointment));
            // Only the audit end time moves, to 10:55, and that is enough to require a reason, so
            // the check reads the audit times.
            appointment.ActualEndTimeAudit = appointment.ScheduledEndTime.AddMinutes(-5);
            Assert.True(AppointmentClientManager.IsReasonRequiredForNotBeingOnSchedule(appointment));
            // With the setting off, no reason is asked even though the end is still 5 minutes
            // early.
            settings.ReasonRequiredWhenTherapistNotOnTime = false;
            Assert.False(AppointmentClientManager.IsReasonRequiredForNotBeingOnSchedule(appointment));
        }

        [Fact]
        public void The_end_notification_is_five_minutes_before_the_scheduled_end()
        {
            // The scheduled end is 11:00, and five minutes before it is 10:55, which is Nine plus
            // 115 minutes.
            Assert.Equal(Nine.AddMinutes(115), AppointmentClientManager.GetAppointmentEndNotificationDate(Appointment(CARDAppointmentState.InProgress)));
        }

        [Fact]
        public void Therapist_notes_stay_local_until_the_appointment_is_completed()
        {
            var appointment = Appointment(CARDAppointmentState.InProgress);
            // Negative mileage gives exactly one validation result, naming MileageDriven, and the
            // appointment is not stored (440).
            appointment.MileageDriven = -1;
            Assert.Equal("MileageDriven", Assert.Single(AppointmentClientManager.SaveTherapistNote(appointment)).MemberNames.Single());
            Assert.Null(SkillsbookRepository.GetAppointment(30, UserType.Employee));
            appointment.MileageDriven = 12.5;

            Assert.Empty(AppointmentClientManager.SaveTherapistNote(appointment));
            // A valid save while InProgress stores and queues the row but does not mark it ready
            // to post.
            Assert.False(QueuedRow().ReadyToPost);
            Assert.Equal(12.5, SkillsbookRepository.GetAppointment(30, UserType.Employee).MileageDriven);

            // Once the state is CompletedUnposted, the same save marks the queued row ready to
            // post.
            appointment.State = CARDAppointmentState.CompletedUnposted;
            Assert.Empty(AppointmentClientManager.SaveTherapistNote(appointment));
            Assert.True(QueuedRow().ReadyToPost);
        }

        [Fact]
        public void A_cancelled_appointment_is_stored_with_its_reason_queued_and_announced()
        {
            int updates = 0;
            // Counts raises of the static AppointmentUpdated event; the handler is removed in
            // finally so that later facts do not keep counting into it.
            EventHandler onUpdated = (sender, e) => updates++;
            AppointmentClientManager.AppointmentUpdated += onUpdated;
            try
            {
                AppointmentClientManager.CancelAppointment(Appointment(CARDAppointmentState.Scheduled), 3);
            }
            finally
            {
                AppointmentClientManager.AppointmentUpdated -= onUpdated;
            }

            var stored = SkillsbookRepository.GetAppointment(30, UserType.Employee);
            Assert.Equal(CARDAppointmentState.Cancelled, stored.State);
            Assert.Equal(3, stored.CancellationReasonID);
            Assert.True(QueuedRow().ReadyToPost);
            Assert.Equal(1, updates);
        }

        [Fact]
        public void Only_a_therapist_signature_counts_as_the_session_signature()
        {
            // A ParentOrGuardian signature is saved first to show that it alone does not satisfy
            // the check.
            SignatureClientManager.SaveSignature(new CARDSignature { AppointmentID = 30, UserType = UserType.Employee, SignatureType = SignatureType.ParentOrGuardian }, false);
            Assert.False(AppointmentClientManager.IsTherapistSignatureAvailble(30));

            SignatureClientManager.SaveSignature(new CARDSignature { AppointmentID = 30, UserType = UserType.Employee, SignatureType = SignatureType.Therapist }, false);
            Assert.True(AppointmentClientManager.IsTherapistSignatureAvailble(30));
        }
    }

    [Collection("CardService")]
    public class OnlineAppointmentManagerTests
    {
        readonly CardServiceFixture service;

        public OnlineAppointmentManagerTests(CardServiceFixture service)
        {
            this.service = service;
            service.Reset();
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("alex.rivera", "rivera101"));
        }

        [Fact]
        public void A_parent_email_saved_for_sync_reaches_the_service()
        {
            // The second argument is false here, so this email must not reach the service; the
            // call at 501 passes true and must arrive exactly once.
            AppointmentClientManager.SaveParentEmail(new CARDParentEmailModel { CustomerID = 9801, PatientID = 502 }, false);
            AppointmentClientManager.SaveParentEmail(new CARDParentEmailModel { CustomerID = 9802, PatientID = 502 }, true, false);

            Assert.DoesNotContain(service.Service.ParentEmails, p => p.CustomerID == 9801);
            Assert.Single(service.Service.ParentEmails, p => p.CustomerID == 9802 && p.PatientID == 502);
        }
    }
}
