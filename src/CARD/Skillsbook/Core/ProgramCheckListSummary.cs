using System;
using System.Collections.Generic;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The program checklist of a patient: the last appointments, newest first, and the lessons
    /// with their SDs, each SD ticked for the appointments (same order) in which it had trials.
    /// </summary>
    public class ProgramCheckListSummary
    {
        public List<AppointmentList> Appointments { get; set; }
        public List<ProgramCheckListLessons> Lessons { get; set; }
    }

    public class AppointmentList
    {
        public int AppointmentID { get; set; }
        public DateTime ActualStartTime { get; set; }
        public DateTime ActualEndTime { get; set; }
        public string TherapistName { get; set; }
    }

    public class ProgramCheckListLessons
    {
        public string LessonName { get; set; }
        public bool LessionListExpand { get; set; }
        public List<ProgramCheckListSDs> SDs { get; set; }
    }

    /// <summary>
    /// One SD row; the isSeeMore flags and parentPostion are screen state.
    /// </summary>
    public class ProgramCheckListSDs
    {
        public string SDText { get; set; }
        public List<bool> isChecked { get; set; }
        public bool isHighPriority { get; set; }
        public bool isSeeMoreChecked { get; set; }
        public bool isSeeMoreVisibleChecked { get; set; }
        public int parentPostion { get; set; }
    }

    /// <summary>
    /// The SD row under its earlier name.
    /// </summary>
    public class ProgramCheckLessionList : ProgramCheckListSDs
    {
    }
}
