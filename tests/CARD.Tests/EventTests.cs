/*
 * Exercises the event queue and two cleanup events against the local store, which the constructor
 * resets before each test. The Store collection keeps these tests from running in parallel with
 * other classes that share that state. EnqueueEvent is expected to refuse a second unprocessed
 * event of the same type for the same user. The cleanup events are fired directly with a null
 * argument and checked by what is left in the repository.
 */
using System;
using System.Linq;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    [Collection("Store")]
    public class EventTests
    {
        public EventTests()
        {
            Store.Reset();
        }

        [Fact]
        public void EnqueueEvent_keeps_one_unprocessed_row_per_event_type()
        {
            // Same event type, user ID and user type, different times: the second call is expected
            // to return null instead of adding a row.
            var first = EventProcessor.Instance.EnqueueEvent(CARDEventType.CleanupLogs, DateTime.UtcNow.AddDays(3), 7, UserType.Employee);
            var second = EventProcessor.Instance.EnqueueEvent(CARDEventType.CleanupLogs, DateTime.UtcNow.AddDays(5), 7, UserType.Employee);

            Assert.NotNull(first);
            Assert.Null(second);
            Assert.Single(SkillsbookRepository.GetEventQueueUnprocessed(7, UserType.Employee).Where(e => e.EventType == CARDEventType.CleanupLogs));
        }

        [Fact]
        public void CleanupLogsEvent_deletes_only_lines_older_than_a_week()
        {
            // The two dates sit on either side of the seven-day cutoff: eight days old is deleted,
            // six days old stays.
            SkillsbookRepository.SaveApplicationLog(new CARDApplicationLog { Date = DateTime.Today.AddDays(-8), Message = "old line" });
            SkillsbookRepository.SaveApplicationLog(new CARDApplicationLog { Date = DateTime.Today.AddDays(-6), Message = "recent line" });

            new CleanupLogsEvent().Fire(null);

            // RunQuery returns a single string here, so the assertions look for each message as a
            // substring.
            string messages = SkillsbookRepository.RunQuery("SELECT Message FROM CARDApplicationLog");
            Assert.Contains("recent line", messages);
            Assert.DoesNotContain("old line", messages);
        }

        [Fact]
        public void CleanupSignaturesEvent_deletes_only_signatures_older_than_a_month()
        {
            // One signature is a month and a day old and the other twenty days old, so only the
            // first falls past the one-month cutoff.
            SignatureClientManager.SaveSignature(new CARDSignature { AppointmentID = 1, UserType = UserType.Employee, SignatureType = SignatureType.Therapist, DateCaptured = DateTime.Today.AddMonths(-1).AddDays(-1) }, false);
            SignatureClientManager.SaveSignature(new CARDSignature { AppointmentID = 2, UserType = UserType.Employee, SignatureType = SignatureType.Therapist, DateCaptured = DateTime.Today.AddDays(-20) }, false);

            new CleanupSignaturesEvent().Fire(null);

            Assert.Null(SkillsbookRepository.GetLastSignature(1, UserType.Employee, SignatureType.Therapist));
            Assert.NotNull(SkillsbookRepository.GetLastSignature(2, UserType.Employee, SignatureType.Therapist));
        }
    }
}
