/*
 * Checks that the patient-note client manager reads each kind of note from the shared service and
 * sends note-read receipts back to it. xUnit builds a new instance for every test, so the
 * constructor resets the service fixture and signs in before each test. Classes in the
 * "CardService" collection share that fixture and never run in parallel with each other.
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
    public class OnlineNoteTests
    {
        readonly CardServiceFixture service;

        public OnlineNoteTests(CardServiceFixture service)
        {
            this.service = service;
            service.Reset();
            // Sign-in must succeed because every test below needs an online session; if it fails,
            // the test fails before its body runs.
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("alex.rivera", "rivera101"));
        }

        [Fact]
        public void Correspondence_notes_come_from_the_service()
        {
            var notes = PatientNotesClientManager.GetNotesForPatient(501, DateTime.Today);

            Assert.Contains(notes, n => n.NoteID == 3001 && n.Note.StartsWith("Mother asks"));
            Assert.Contains(notes, n => n.NoteID == 3002);
            // Every note returned by this call must be of the correspondence type, so no other
            // kind of note may slip in.
            Assert.All(notes, n => Assert.Equal(NoteTypes.Correspondence, n.NoteType));
        }

        [Fact]
        public void General_notes_come_from_the_service()
        {
            var note = Assert.Single(PatientNotesClientManager.GetGeneralNotesForPatient(501, DateTime.Today));

            Assert.Equal(3101, note.NoteID);
        }

        [Fact]
        public void Session_notes_of_the_last_month_come_from_the_service()
        {
            var notes = PatientNotesClientManager.GetSessionNotesForPatient(501, DateTime.Today);

            // The IDs are sorted before comparing, so the order in which the service returns the
            // notes does not matter.
            Assert.Equal(new[] { 3201, 3202 }, notes.Select(n => n.NoteID).OrderBy(id => id));
        }

        [Fact]
        public void Clinic_notes_come_from_the_service()
        {
            var note = Assert.Single(PatientNotesClientManager.GetClinicNotesForPatient(501, DateTime.Today));

            Assert.Equal(4001, note.NoteID);
        }

        [Fact]
        public void Safety_notes_come_from_the_service()
        {
            // Result blocks until the task completes, so an exception thrown by the call surfaces
            // here wrapped in an AggregateException.
            Assert.NotNull(PatientNotesClientManager.GetSafetyNotesForPatientAsync(new List<int> { 501, 502 }).Result);
        }

        [Fact]
        public void A_note_read_receipt_reaches_the_service()
        {
            PatientNotesClientManager.SaveNoteRead(3301, 101, NoteTypes.Safety, false);

            Assert.NotNull(PatientNotesClientManager.GetNoteRead(NoteTypes.Safety, 3301, 101));
            // The receipt is checked twice: once through the client's read-back and once in the
            // service's own record of reads.
            Assert.Contains(service.Service.NoteReads, r => r.NoteID == 3301 && r.HREmployeeID == 101 && r.NoteTypeID == NoteTypes.Safety);
        }
    }
}
