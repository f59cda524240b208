/*
 * Exercises the online path between the client managers, the sync manager and the service fixture.
 * It covers saving notes and signatures, posting them, fetching missed-signature appointments and
 * authorised representatives, checking connectivity, and running the event queue with its
 * prefetch. The FinishedSyncing handler is attached only around the call under test and detached
 * in a finally block, because the event belongs to the type and outlives the test. Checking the
 * flag right after that call only passes if the sync finished before the call returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    [Collection("CardService")]
    public class OnlineSyncTests
    {
        readonly CardServiceFixture service;
        /// <summary>
        /// Set only by OnFinishedSyncing; each test gets a new instance, so the flag starts at
        /// false.
        /// </summary>
        bool finishedSyncing;

        public OnlineSyncTests(CardServiceFixture service)
        {
            this.service = service;
            service.Reset();
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("alex.rivera", "rivera101"));
        }

        void OnFinishedSyncing(object sender, EventArgs e)
        {
            finishedSyncing = true;
        }

        [Fact]
        public void A_saved_note_reaches_the_service_and_syncing_finishes()
        {
            // Single throws unless exactly one of today's appointments has ID 7004, so the
            // fixture's data must include it.
            var appointment = AppointmentClientManager.GetAppointmentsForDay(DateTime.Today).Single(a => a.AppointmentID == 7004);
            // A fresh GUID makes the note body unique, so the Single lookup in the service's notes
            // cannot match a note from another run.
            string text = "Asked about the new schedule " + Guid.NewGuid().ToString("N");
            var note = new CARDPatientNote { PatientID = 501, AppointmentID = 7004, NoteType = NoteTypes.Correspondence, Note = text, DateCreated = DateTime.Now };
            SyncManager.FinishedSyncing += OnFinishedSyncing;
            try
            {
                // An empty result is what a complete note gets; the blank note in the sync queue
                // tests gets a non-empty one.
                Assert.Empty(PatientNotesClientManager.SaveNote(note, appointment, false));
            }
            finally
            {
                SyncManager.FinishedSyncing -= OnFinishedSyncing;
            }

            Assert.True(finishedSyncing);
            var posted = service.Service.Data.Notes.Single(n => n.Body == text);
            Assert.Equal(NoteTypes.Correspondence, posted.NoteType);
            // Reading the notes back must return the note with the ID the service assigned, not
            // only its text.
            Assert.Contains(PatientNotesClientManager.GetNotesForPatient(501, DateTime.Today), n => n.Note == text && n.NoteID == posted.NoteID);
        }

        [Fact]
        public void A_saved_signature_reaches_the_service_and_syncing_finishes()
        {
            // The result is discarded; the call runs only for what it leaves in the local store,
            // and SaveMissedSignatures below throws when an appointment is missing there.
            SignatureClientManager.GetMissedSignatureAppointments(SignatureType.ParentOrGuardian, 0, 11, 501, DateTime.Today.AddDays(1), false);
            var signature = new CARDSignature { AppointmentID = 7002, UserType = UserType.Employee, SignatureType = SignatureType.ParentOrGuardian, NameOfSigner = "Maria Lopez", CapturingTherapistID = 101, DateCaptured = DateTime.Now, SignatureData = new byte[] { 1, 2, 3 } };
            SignatureClientManager.SaveMissedSignatures(SignatureType.ParentOrGuardian, new List<CARDSignature> { signature });
            SyncManager.FinishedSyncing += OnFinishedSyncing;
            try
            {
                // The returned task is not awaited, so the flag check below relies on the post
                // having finished by the time this call returns.
                SyncManager.PostChangesAsync(false);
            }
            finally
            {
                SyncManager.FinishedSyncing -= OnFinishedSyncing;
            }

            Assert.True(finishedSyncing);
            Assert.Contains(service.Service.Signatures, s => s.AppointmentID == 7002 && s.SignatureType == SignatureType.ParentOrGuardian && s.NameOfSigner == "Maria Lopez");
            // Posting the signature must also set the representative-signature flag on the
            // service's copy of appointment 7002.
            Assert.True(service.Service.Appointment(7002).IsAuthorizedRepresentativeSignatureCaptured);
        }

        [Fact]
        public void Missed_signature_appointments_come_from_the_service()
        {
            var parent = SignatureClientManager.GetMissedSignatureAppointments(SignatureType.ParentOrGuardian, 0, 11, 0, DateTime.Today.AddDays(1), false);
            var therapist = SignatureClientManager.GetMissedSignatureAppointments(SignatureType.Therapist, 101, 11, 0, DateTime.Today.AddDays(1), false);

            Assert.Contains(parent, a => a.AppointmentID == 7001);
            Assert.DoesNotContain(parent, a => a.AppointmentID == 7003);
            Assert.Contains(therapist, a => a.AppointmentID == 7001);
            Assert.DoesNotContain(therapist, a => a.AppointmentID == 7002);
        }

        [Fact]
        public void Authorised_representatives_come_from_the_service()
        {
            // Passing true drops one of the three names returned for false, so the flag narrows
            // the list.
            Assert.Equal(new[] { "Ana Ruiz", "Jorge Lopez", "Maria Lopez" }, SignatureClientManager.GetAuthorizedRepNamesForPatient(11, 501, false).OrderBy(n => n));
            Assert.Equal(new[] { "Jorge Lopez", "Maria Lopez" }, SignatureClientManager.GetAuthorizedRepNamesForPatient(11, 501, true).OrderBy(n => n));

            // The return value is ignored; the next line reads patient 502's names only from the
            // local store, so this call must have stored them.
            SignatureClientManager.GetAuthorizedRepNamesForAllPatient(11, new List<int> { 501, 502 }, true);

            Assert.Equal(new[] { "Priya Patel" }, SignatureClientManager.RetrieveAuthorizedRepresentativeLocal(11, 502, true));
        }

        [Fact]
        public void The_connectivity_checker_is_online_while_the_service_runs_and_offline_when_it_stops()
        {
            // A second service instance can be stopped without disturbing the shared fixture that
            // the other tests use.
            var other = ServiceHost.Start();
            // The test starts offline, so IsOnline turning true below can only come from the
            // connect attempt.
            SyncManager.SetReachability(false);
            SyncManager.InitializeConnectivityChecker(new ServiceConnectivityChecker(other.Url));

            // Wait returns false if the task has not completed within ten seconds, which fails the
            // assertion instead of hanging the test.
            Assert.True(SyncManager.TryConnectAsync(TimeSpan.Zero).Wait(TimeSpan.FromSeconds(10)));
            Assert.True(SyncManager.IsOnline);

            // Stopping the second service makes the next attempt fail, so IsOnline must turn
            // false.
            other.Dispose();
            Assert.True(SyncManager.TryConnectAsync(TimeSpan.Zero).Wait(TimeSpan.FromSeconds(10)));
            Assert.False(SyncManager.IsOnline);
        }

        [Fact]
        public void EnqueueAllEventsAndRunAsync_runs_the_due_events_and_the_prefetch_after_a_sync()
        {
            var tomorrow = DateTime.Today.AddDays(1);

            // The returned task is not waited on; the loop below polls for its effects instead.
            EventProcessor.EnqueueAllEventsAndRunAsync(101, UserType.Employee);

            // The prefetch waits for the next finished sync, so sync until it has stored the next days.
            var watch = Stopwatch.StartNew();
            // The loop gives up after 20 seconds; the assertion after it then reports the empty
            // result.
            while (AppointmentClientManager.GetAppointmentsForRange(tomorrow, tomorrow.AddDays(7), true).Count == 0 && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                SyncManager.PostChangesAsync(false);
                Thread.Sleep(100);
            }
            var prefetched = AppointmentClientManager.GetAppointmentsForRange(tomorrow, tomorrow.AddDays(7), true);
            // Only IDs below 90000 are compared, so appointments with higher IDs in the range do
            // not affect the result.
            Assert.Equal(new[] { 7006, 7007, 7008, 7009 }, prefetched.Select(a => a.AppointmentID).Where(id => id < 90000).OrderBy(id => id));
            var queue = SkillsbookRepository.GetEventQueueUnprocessed(101, UserType.Employee);
            Assert.Contains(queue, e => e.EventType == CARDEventType.RetrieveBehaviorLookups);
            // Every event still unprocessed must fire in the future, which shows that no due event
            // was left unrun.
            Assert.All(queue, e => Assert.True(e.FireDateUtc > DateTime.UtcNow, e.EventType + " is still due"));
        }
    }
}
