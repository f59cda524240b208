/*
 * Runs NET SD trial sets through a NetTrialWorksheet wired to the local store. It checks what is
 * saved, what is queued for posting, and how the program checklist summary is built from lessons,
 * SDs, history and the current appointment. The constructor resets the store and signs in a stored
 * therapist, so trials carry therapist ID 7. RunNetSdSet is internal static so OnlineLessonTests
 * can record the same set, and NetSdSheet supplies the handlers that persist trials, undo them and
 * pick the next set number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Core.Worksheets;
using CARD.Skillsbook.Model;
using Xunit;

namespace CARD.Tests
{
    [Collection("Store")]
    public class LessonTests
    {
        const int PatientID = 501, AppointmentID = 40;
        /// <summary>
        /// Two SDs in different lessons. Turns is high priority, so the two checklist rows can be
        /// told apart by that flag.
        /// </summary>
        static readonly CARDPatientSD colors = new CARDPatientSD { SDID = 701, LessonID = 601, PatientID = PatientID, NameHTML = "Touch <b>colors</b>", WorksheetType = WorksheetType.NetSD };
        static readonly CARDPatientSD turns = new CARDPatientSD { SDID = 703, LessonID = 602, PatientID = PatientID, NameHTML = "Take turns", WorksheetType = WorksheetType.NetSD, IsHighPriority = true };

        public LessonTests()
        {
            Store.Reset();
            Store.StoreLogin("secret");
            Store.SignIn("secret");
        }

        /// <summary>
        /// A NET activity sheet wired to the store as the data sheet screens wire it.
        /// </summary>
        static NetTrialWorksheet NetSdSheet(int appointmentID, int patientID)
        {
            var sheet = new NetTrialWorksheet(7, patientID, appointmentID, DateTime.Today, UserType.Employee, WorksheetType.NetSD);
            // TrialAdded saves each trial locally, TrialUndo removes it again, and
            // NextSetNumberNeeded asks LessonClientManager for the appointment's next NET SD set
            // number.
            sheet.TrialAdded += t => LessonClientManager.SaveSdTrialLocally(t);
            sheet.TrialUndo += LessonClientManager.RemoveNetSDTrialLocally;
            sheet.NextSetNumberNeeded += (s, e) => e.NextSetNumber = LessonClientManager.GetNextTrialSetNumber(e.AppointmentID, WorksheetType.NetSD);
            return sheet;
        }

        /// <summary>
        /// Begin, correct, prompted incorrect, no response, undo, end.
        /// </summary>
        internal static NetTrialWorksheet RunNetSdSet(int appointmentID, CARDPatientSD sd)
        {
            var sheet = NetSdSheet(appointmentID, sd.PatientID);
            sheet.BeginTrials();
            sheet.CreateAndSaveNetSdTrial(sd, null, DiscreteTrialResponseType.Correct);
            // The second trial carries a Model prompt, which the test later finds in CARDPromptID
            // and in CalculateNumberPrompts.
            sheet.CreateAndSaveNetSdTrial(sd, new CARDPromptDetail { PromptID = (int)PromptType.Model }, DiscreteTrialResponseType.Incorrect);
            sheet.CreateAndSaveNetSdTrial(sd, null, DiscreteTrialResponseType.NoResponse);
            // Undo takes back the last trial, the no-response one, so two trials remain.
            sheet.UndoTrial();
            sheet.EndTrials();
            return sheet;
        }

        [Fact]
        public void A_net_sd_trial_set_keeps_its_trials_but_the_undone_one_and_queues_them_for_posting()
        {
            var sheet = RunNetSdSet(AppointmentID, colors);

            var trials = SkillsbookRepository.GetAppointmentTrials(AppointmentID);
            // Only the correct trial and the prompted incorrect trial remain, numbered 1 and 2.
            Assert.Equal(new[] { DiscreteTrialResponseType.Correct, DiscreteTrialResponseType.Incorrect }, trials.Select(t => t.Response));
            Assert.Equal(new[] { 1, 2 }, trials.Select(t => t.TrialNumber));
            // Every kept trial is expected in set 1 of SD 701 on the NET SD sheet, recorded for
            // therapist 7 from the sheet's constructor.
            Assert.All(trials, t => Assert.Equal((1, 701, WorksheetType.NetSD, 7), (t.SetNumber, t.SDID, t.WorksheetType, t.TherapistID)));
            Assert.Equal((int)PromptType.Model, trials[1].CARDPromptID);
            Assert.Equal(1, sheet.CalculateNumberResponses(701, DiscreteTrialResponseType.Incorrect));
            Assert.Equal(1, sheet.CalculateNumberPrompts(PromptType.Model));
            // The kept trials sit in a single dirty row that is not yet marked ReadyToPost.
            Assert.False(Assert.Single(SkillsbookRepository.GetDirtyRows(RepositoryTable.AppointmentTrials, ServiceType.Development)).ReadyToPost);

            // Beginning again raises NextSetNumberNeeded, which finds set 1 stored for this
            // appointment and gives 2.
            sheet.BeginTrials();
            Assert.Equal(2, sheet.SetNumber);
        }

        [Fact]
        public void The_program_checklist_ticks_each_sd_of_the_patients_lessons_for_the_appointments_with_its_trials()
        {
            // SD 701 is listed twice, once for the NET SD sheet and once for the DTT sheet, yet
            // the checklist is expected to show a single row for it.
            SkillsbookRepository.UpdatePatientLessons(PatientID,
                new List<CARDPatientLesson> { new CARDPatientLesson { LessonID = 601, PatientID = PatientID, Name = "Receptive Identification" }, new CARDPatientLesson { LessonID = 602, PatientID = PatientID, Name = "Social Play" } },
                new List<CARDPatientSD> { colors, new CARDPatientSD { SDID = 701, LessonID = 601, PatientID = PatientID, NameHTML = colors.NameHTML, WorksheetType = WorksheetType.Dtt }, turns },
                new List<CARDPatientExemplar>(), new List<CARDPromptDetail>());
            // An appointment three days back with one NET SD trial of SD 701 gives the colors row
            // its tick in the second column.
            var earlier = new CARDLessonAppointment { ID = 7001, PatientID = PatientID, TherapistName = "Bea Chen", ActualStartTime = DateTime.Today.AddDays(-3).AddHours(9) };
            SkillsbookRepository.UpdateLessonHistory(PatientID, new List<CARDLessonAppointment> { earlier },
                new List<CARDPatientTrial> { new CARDPatientTrial { AppointmentID = 7001, PatientID = PatientID, SDID = 701, WorksheetType = WorksheetType.NetSD, SetNumber = 1, TrialNumber = 1 } });
            SkillsbookRepository.UpdateTherapistProfile(new CARDTherapistProfile { TherapistID = 7, UserType = UserType.Employee, FirstName = "Alice", LastName = "Ames" });
            // The current appointment starts today, so the summary is expected to list it before
            // the older one.
            SkillsbookRepository.SaveAppointment(new CARDAppointment { AppointmentID = AppointmentID, PatientID = PatientID, TherapistID = 7, UserType = UserType.Employee, State = CARDAppointmentState.InProgress, ActualStartTime = DateTime.Today.AddHours(9) });
            RunNetSdSet(AppointmentID, turns);

            var summary = LessonClientManager.GetProgramCheckListSummary(PatientID);

            // Appointments come newest first. The current one's therapist name is built from the
            // stored profile's first and last name, and the earlier one's name is taken from the
            // history.
            Assert.Equal(new[] { (AppointmentID, "Alice Ames"), (7001, "Bea Chen") }, summary.Appointments.Select(a => (a.AppointmentID, a.TherapistName)));
            Assert.Equal(new[] { "Receptive Identification", "Social Play" }, summary.Lessons.Select(l => l.LessonName));
            var colorRow = Assert.Single(summary.Lessons[0].SDs);
            Assert.Equal((colors.NameHTML, false), (colorRow.SDText, colorRow.isHighPriority));
            // isChecked has one entry per appointment, in the same order. Colors has trials only
            // in the earlier appointment and turns only in the current one.
            Assert.Equal(new[] { false, true }, colorRow.isChecked);
            var turnsRow = Assert.Single(summary.Lessons[1].SDs);
            Assert.True(turnsRow.isHighPriority);
            Assert.Equal(new[] { true, false }, turnsRow.isChecked);
        }
    }
}
