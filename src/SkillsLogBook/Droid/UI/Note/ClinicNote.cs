using System;
using CARD.Skillsbook.Core;

namespace SkillsLogBook.Droid.UI.Note
{
    [System.CodeDom.Compiler.GeneratedCode("RazorTemplatePreprocessor", "4.11.0.776")]
    public class ClinicNote : RazorBase
    {
        public CARD.Skillsbook.Core.CARDClinicNote Model
        {
            get;
            set;
        }

        public override void Execute()
        {
            WriteLiteral("<html>\r\n<head>\r\n    <title>Clinic Note</title>\r\n\r\n    <style");

            WriteLiteral(" type=\"text/css\"");

            WriteLiteral(">\r\n        body {\r\n            font-family: helvetica;\r\n            font: \'" +
    "Helvetica Neue Medium 1\';\r\n            color: rgb(61,80,96);\r\n            pa" +
    "dding: 10px;\r\n        }\r\n    </style>\r\n</head>\r\n<body");

            WriteLiteral(" style=\"-webkit-user-select: none;\"");

            WriteLiteral(">\r\n    <b>Clinic Notes Created By:</b> ");

            Write(Model.AuthorName);

            WriteLiteral(" <br />\r\n    <b>Date Created:</b> ");

            Write(Model.DateCreated);

            WriteLiteral(" <br />\r\n    <br />\r\n    <b>Who Attended</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.Attendees);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Service Type</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.ServiceType);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Meeting date</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.MeetingDateForDisplay);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Start time</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.StartTimeForDisplay);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>End time</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.EndTimeForDisplay);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Supervisor Name</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.SupervisorName);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Supervisor Credential (e.g. BCBA, etc)</b><br />\r\n" +
    "");

            WriteLiteral("    ");

            Write(Model.SupervisorCredential);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Therapists&apos; Names Present with credenti" +
    "als (e.g. RBT, BCAT, BCaBA, etc.)</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.TherapistName);

            WriteLiteral(" ");

            Write(Model.TherapistCredential);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Parent Present?</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.IsParentPresentForDisplay);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>If Yes, please list full name</b><br />\r\n" +
    "");

            WriteLiteral("    ");

            Write(Model.ParentName);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Location</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.Location);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Notes Recorded by</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.RecorderBy);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Material Needed From Family</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.Materials);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Scheduling Concerns</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.SchedulingNotes);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Follow Up Activities for Supervisor</b><br" +
    " />\r\n");

            WriteLiteral("    ");

            Write(Model.FollowUpActivities);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Behavior Treatment Planning Notes-Home</b><" +
    "br />\r\n");

            WriteLiteral("    ");

            Write(Model.InappropriateBehaviorsAtHome);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Behavior Treatment Planning Notes-School</b>" +
    "<br />\r\n");

            WriteLiteral("    ");

            Write(Model.InappropriateBehaviorsAtSchool);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Parent/Therapist Concern</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.ParentTherapistConcern);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Skills Aquisitions Treatment Planning Notes</" +
    "b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.PeerSocializationPlayDates);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Parent Training Goals</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.ParentTrainingGoals);

            WriteLiteral("<br />\r\n    <br />\r\n    <b>Any Relevant Notes</b><br />\r\n");

            WriteLiteral("    ");

            Write(Model.GeneralNotesIncidents);

            WriteLiteral("<br />\r\n    <br />\r\n</body>\r\n</html>\r\n");
        }
    }
}
