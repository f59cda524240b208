/*
 * Checks that GetAppointmentsForDay, after a fresh reset and sign-in, returns only the stored
 * appointment for the given day and therapist.
 */
using System;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using Xunit;

namespace CARD.Tests
{
    [Collection("Store")]
    public class AppointmentTests
    {
        public AppointmentTests()
        {
            Store.Reset();
            Store.StoreLogin("secret");
            Store.SignIn("secret");
        }

        /// <summary>
        /// Each appointment is stored directly in the local store and lasts one hour from its
        /// start.
        /// </summary>
        static void StoreAppointment(int appointmentID, int therapistID, DateTime start)
        {
            SkillsbookRepository.SaveAppointment(new CARDAppointment { AppointmentID = appointmentID, TherapistID = therapistID, UserType = UserType.Employee, ScheduledStartTime = start, ScheduledEndTime = start.AddHours(1) });
        }

        [Fact]
        public void The_appointments_of_a_day_are_read_back_from_the_store()
        {
            var day = new DateTime(2026, 4, 14);
            StoreAppointment(1, 7, day.AddHours(9));
            StoreAppointment(2, 7, day.AddDays(1).AddHours(9));
            StoreAppointment(3, 8, day.AddHours(10));

            // Appointment 2 falls on the next day and appointment 3 belongs to therapist 8, so
            // only appointment 1 should come back.
            var appointments = AppointmentClientManager.GetAppointmentsForDay(day);

            Assert.Equal(1, Assert.Single(appointments).AppointmentID);
        }
    }
}
