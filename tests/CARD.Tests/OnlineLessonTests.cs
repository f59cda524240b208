/*
 * Checks that starting an appointment fills the local store with the patient's lessons, SDs,
 * exemplars, prompts, history and mastery criteria from the service. A second test checks that a
 * NET SD trial set recorded locally is posted when the appointment's trials are sent. Each test
 * resets the service fixture and signs in first. The second test reuses LessonTests.RunNetSdSet to
 * record the set.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    [Collection("CardService")]
    public class OnlineLessonTests
    {
        readonly CardServiceFixture service;

        public OnlineLessonTests(CardServiceFixture service)
        {
            this.service = service;
            service.Reset();
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("alex.rivera", "rivera101"));
        }

        [Fact]
        public async Task Starting_an_appointment_loads_the_patients_lessons_sds_exemplars_prompts_trial_history_and_mastery_criteria()
        {
            var appointment = AppointmentClientManager.GetAppointmentsForDay(DateTime.Today).Single(a => a.AppointmentID == 7004);

            // StartAppointment is awaited so the download has finished before anything is read
            // locally.
            await AppointmentClientManager.StartAppointment(appointment);

            // Lessons are filtered by worksheet type: both lessons have NET SD content, but only
            // the first has DTT content.
            Assert.Equal(new[] { "Receptive Identification", "Social Play" }, LessonClientManager.GetLessonsForPatientLocally(501, WorksheetType.NetSD).Select(l => l.Name));
            Assert.Equal("Receptive Identification", Assert.Single(LessonClientManager.GetLessonsForPatientLocally(501, WorksheetType.Dtt)).Name);
            var social = LessonClientManager.GetSDsForLessonLocally(501, 602, WorksheetType.NetSD);
            // SD 704 is expected to be flagged PotentiallyLost, and 703 not.
            Assert.Equal(new[] { (703, false), (704, true) }, social.Select(s => (s.SDID, s.PotentiallyLost)));
            Assert.Equal("Cat", LessonClientManager.GetExemplarLocally(501, 802, WorksheetType.NetExemplar).NameHTML);
            Assert.Equal("Say the color first", SkillsbookRepository.GetPromptByPromptID((int)PromptType.Echoic, 701, 501, WorksheetType.NetSD, 0).promptText);
            Assert.Equal("Model the answer", SkillsbookRepository.GetPromptByPromptID((int)PromptType.Model, 701, 501, WorksheetType.NetSD, 0).promptText);
            // The history for SD 703 lists appointments newest first. The older appointment's
            // activities hold target-correct rates of 0.5 and 1.
            var history = LessonClientManager.PatientOverallSummaryLocally(703, WorksheetType.NetSD);
            Assert.Equal(new[] { (7002, "Alex Rivera"), (7001, "Alex Rivera") }, history.Select(s => (s.AppointmentID, s.TherapistName)));
            Assert.Equal(new[] { 0.5f, 1f }, history[1].Activities.Select(a => a.TargetCorrect));
            // Exemplar 702 has its own criteria (90% of all trials, 100% of targets, 3 nights, 1
            // therapist). Exemplar 701 is expected to get the sheet-wide 80/80/2/2.
            var own = LessonClientManager.GetMasteryCriteriaLocally(501, 702, WorksheetType.ExemplarGeneralization);
            Assert.Equal((0.9, 1.0, 3, 1), (own.PercentageAll, own.PercentageTargets, own.Nights, own.Therapists));
            var sheet = LessonClientManager.GetMasteryCriteriaLocally(501, 701, WorksheetType.ExemplarGeneralization);
            Assert.Equal((0.8, 0.8, 2, 2), (sheet.PercentageAll, sheet.PercentageTargets, sheet.Nights, sheet.Therapists));
        }

        [Fact]
        public void A_net_sd_trial_set_is_posted_when_the_appointment_completes()
        {
            var sd = new CARDPatientSD { SDID = 705, LessonID = 603, PatientID = 502, WorksheetType = WorksheetType.NetSD };
            LessonTests.RunNetSdSet(7005, sd);

            // Afterwards the trials are expected on the service, with no dirty trial rows left
            // locally.
            LessonClientManager.PostTrialsAndExemplarsAndMandNotes(7005, false);

            // The undone trial never reaches the service, and the two kept trials arrive in set 1
            // with SD 705.
            var posted = service.Service.Data.Trials.Where(t => t.AppointmentID == 7005).OrderBy(t => t.TrialNumber).ToList();
            Assert.Equal(new[] { DiscreteTrialResponseType.Correct, DiscreteTrialResponseType.Incorrect }, posted.Select(t => t.Response));
            Assert.All(posted, t => Assert.Equal((705, WorksheetType.NetSD, 1), (t.SDID, t.WorksheetType, t.SetNumber)));
            Assert.Empty(SkillsbookRepository.GetDirtyRows(RepositoryTable.AppointmentTrials, SettingsClientManager.AppSettings.ServiceType));
        }
    }
}
