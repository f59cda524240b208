/*
 * Checks that saving a note or a signature while offline queues a dirty row for the next sync,
 * keyed by the saved item's ID. Each test starts from a reset store with the stored login signed
 * in.
 */
using System;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    [Collection("Store")]
    public class SyncQueueTests
    {
        public SyncQueueTests()
        {
            Store.Reset();
            Store.StoreLogin("secret");
            Store.SignIn("secret");
        }

        [Fact]
        public void A_saved_note_waits_in_the_sync_queue()
        {
            var note = new CARDPatientNote { PatientID = 12, AppointmentID = 30, NoteType = NoteTypes.Correspondence, Note = "Called the parent", DateCreated = DateTime.Now };
            var appointment = new CARDAppointment { AppointmentID = 30, PatientID = 12, State = CARDAppointmentState.Scheduled };

            // A note with no text or creation date is refused with a non-empty result and adds
            // nothing to the queue, which is why exactly one dirty row remains below.
            Assert.NotEmpty(PatientNotesClientManager.SaveNote(new CARDPatientNote { PatientID = 12, AppointmentID = 30, NoteType = NoteTypes.Correspondence }, appointment));
            Assert.Empty(PatientNotesClientManager.SaveNote(note, appointment));

            var row = Assert.Single(SkillsbookRepository.GetDirtyRows(RepositoryTable.Note, ServiceType.Development, UserType.Employee));
            // SaveNote sets the note's ID, and the queue row must point at that ID.
            Assert.Equal(note.ID, row.RowKeyInt);
            Assert.True(row.ReadyToPost);
        }

        [Fact]
        public void A_saved_signature_waits_in_the_sync_queue()
        {
            var signature = new CARDSignature { AppointmentID = 30, UserType = UserType.Employee, SignatureType = SignatureType.Therapist, NameOfSigner = "alice" };

            SignatureClientManager.SaveSignature(signature);

            var row = Assert.Single(SkillsbookRepository.GetDirtyRows(RepositoryTable.Signature, ServiceType.Development, UserType.Employee));
            Assert.Equal(signature.ID, row.RowKeyInt);
            // The row also records the signature's appointment.
            Assert.Equal(30, row.AppointmentID);
        }
    }
}
