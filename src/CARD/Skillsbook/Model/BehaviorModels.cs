using System;

namespace CARD.Skillsbook.Model
{
    // Behavior request and response types that the client names but reads no member of yet.

    public class BehaviorInfo
    {
    }

    public class BehaviorLookups
    {
    }

    public class PatientBehavior
    {
    }

    public class PatientBehaviorEvent
    {
    }

    public class PatientBehaviorEventSummary
    {
    }

    public class PatientBehaviorInterventionPlan
    {
    }

    public class BehaviorNote
    {
    }
}
