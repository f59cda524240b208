/*
 * Data types for a patient's behaviors: the behavior itself, its counts and notes per appointment,
 * and several types that carry no members yet. PatientBehaviorEvent and BehaviorNote point to a
 * PatientBehavior through PatientBehaviorID and to an appointment through AppointmentID.
 */
using System;

namespace CARD.Skillsbook.Model
{
    // Behavior request and response types.

    public class BehaviorInfo
    {
    }

    public class BehaviorLookups
    {
    }

    public class PatientBehavior
    {
        public int PatientBehaviorID { get; set; }
        public int PatientID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// The counts of one behavior in an appointment.
    /// </summary>
    public class PatientBehaviorEvent
    {
        public int AppointmentID { get; set; }
        public int PatientID { get; set; }
        public int PatientBehaviorID { get; set; }
        public int Occurrences { get; set; }
        public int Opportunities { get; set; }
        /// <summary>
        /// Duration is a TimeSpan kept beside the two counts, so one event holds both how often and
        /// how long the behavior was recorded.
        /// </summary>
        public TimeSpan Duration { get; set; }
    }

    public class PatientBehaviorEventSummary
    {
    }

    public class PatientBehaviorInterventionPlan
    {
    }

    public class BehaviorNote
    {
        public int PatientBehaviorID { get; set; }
        public int PatientID { get; set; }
        public int AppointmentID { get; set; }
        public string Note { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
