/*
 * Checks how PatientNotesClientManager saves notes against the service fixture, which the
 * constructor resets and signs into before each test. A session note for an in-progress
 * appointment is expected to stay local in a ready-to-post dirty row. A clinic note is expected to
 * reach the service and get the service's note ID back locally.
 */
using System;
using System.Linq;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    [Collection("CardService")]
    public class NoteManagerTests
    {
        readonly CardServiceFixture service;

        public NoteManagerTests(CardServiceFixture service)
        {
            this.service = service;
            service.Reset();
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("alex.rivera", "rivera101"));
        }

        [Fact]
        public void A_session_note_saved_during_the_session_waits_in_the_queue()
        {
            // The GUID suffix makes the text unique, so the service's note list can be searched
            // for exactly this note.
            string text = "Working on colours " + Guid.NewGuid().ToString("N");
            var note = new CARDPatientNote { PatientID = 501, AppointmentID = 7004, NoteType = NoteTypes.Session, Note = text, DateCreated = DateTime.Now };

            // The appointment is in progress, so the note is expected to be held back from the
            // service and queued instead.
            Assert.Empty(PatientNotesClientManager.SaveNote(note, new CARDAppointment { AppointmentID = 7004, PatientID = 501, State = CARDAppointmentState.InProgress }, false));

            Assert.DoesNotContain(service.Service.Data.Notes, n => n.Body == text);
            Assert.True(Assert.Single(SkillsbookRepository.GetDirtyRows(RepositoryTable.Note, SettingsClientManager.AppSettings.ServiceType)).ReadyToPost);
        }

        [Fact]
        public void A_saved_clinic_note_reaches_the_service_and_keeps_its_note_id()
        {
            var note = new CARDClinicNote { PatientID = 502, DateCreated = DateTime.Now, Location = "Park " + Guid.NewGuid().ToString("N") };

            Assert.Empty(PatientNotesClientManager.SaveClinicNote(note, 7005, false));

            var posted = service.Service.Data.ClinicNotes.Single(n => n.Location == note.Location);
            Assert.Equal(502, posted.PatientID);
            // The local clinic note, found by its local ID, carries the NoteID the service
            // assigned.
            Assert.Equal(posted.NoteID, SkillsbookRepository.GetClinicNote(note.ID).NoteID);
        }
    }
}
