/*
 * Checks saving missed signatures in the offline store, and adding and deleting authorised
 * representatives online. The offline class works on a reset store with therapist 7 signed in; the
 * online class uses the shared service fixture.
 */
using System;
using System.Collections.Generic;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    [Collection("Store")]
    public class SignatureManagerTests
    {
        public SignatureManagerTests()
        {
            Store.Reset();
            Store.StoreLogin("secret");
            Store.SignIn("secret");
        }

        /// <summary>
        /// Builds an unsaved therapist signature for the given appointment, signed under the stored
        /// login's name.
        /// </summary>
        static CARDSignature Signature(int appointmentID)
        {
            return new CARDSignature { AppointmentID = appointmentID, UserType = UserType.Employee, SignatureType = SignatureType.Therapist, NameOfSigner = "alice" };
        }

        [Fact]
        public void Missed_signatures_are_stored_on_their_appointments_and_one_without_a_stored_appointment_stops_them()
        {
            // Only appointment 40 is stored, so of the two signatures below, the one for 41 has no
            // appointment.
            SkillsbookRepository.SaveAppointment(new CARDAppointment { AppointmentID = 40, TherapistID = 7, UserType = UserType.Employee, State = CARDAppointmentState.Completed });

            // The throw does not undo earlier work: the checks below show that appointment 40
            // keeps its signature while 41 gets none.
            Assert.Throws<ApplicationException>(() => SignatureClientManager.SaveMissedSignatures(SignatureType.Therapist, new List<CARDSignature> { Signature(40), Signature(41) }));

            var appointment = SkillsbookRepository.GetAppointment(40, UserType.Employee);
            Assert.True(appointment.IsTherapistSignatureCaptured);
            Assert.False(appointment.IsAuthorizedRepresentativeSignatureCaptured);
            Assert.Equal("alice", SignatureClientManager.GetSignatureLocal(40, SignatureType.Therapist).NameOfSigner);
            Assert.Null(SignatureClientManager.GetSignatureLocal(41, SignatureType.Therapist));
        }
    }

    [Collection("CardService")]
    public class OnlineSignatureManagerTests
    {
        readonly CardServiceFixture service;

        public OnlineSignatureManagerTests(CardServiceFixture service)
        {
            this.service = service;
            service.Reset();
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("alex.rivera", "rivera101"));
        }

        [Fact]
        public void A_representative_added_here_is_listed_and_once_deleted_is_sent_inactive()
        {
            // The name is saved with the site ID only, yet it is listed below for patient 502 at
            // site 11.
            SignatureClientManager.SaveAuthorizedRepNameForPatient(11, "Sam Reyes");
            Assert.Contains("Sam Reyes", SignatureClientManager.RetrieveAuthorizedRepresentativeLocal(11, 502, false));

            SignatureClientManager.DeleteAuthorizedRepNameForPatient(11, 502, "Sam Reyes");
            // Posting sends the deletion to the service, which keeps the name but marks it
            // inactive.
            SyncManager.PostChangesAsync(false);

            Assert.DoesNotContain("Sam Reyes", SignatureClientManager.RetrieveAuthorizedRepresentativeLocal(11, 502, false));
            Assert.Contains(service.Service.Data.AuthorizedReps, r => r.PatientSiteID == 11 && r.Name == "Sam Reyes" && !r.IsActive);
        }
    }
}
