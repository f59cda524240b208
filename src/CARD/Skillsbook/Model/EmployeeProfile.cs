using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// A therapist's profile as the service sends it; the fields of CARDTherapistProfile.
    /// </summary>
    public class EmployeeProfile
    {
        public int TherapistID { get; set; }
        public int UserID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string StateName { get; set; }
        public string OvertimeRule { get; set; }
        public string RestBreakRule { get; set; }
        public string MealBreakRule { get; set; }
    }

    public class PayPeriod
    {
        public int PayPeriodID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
