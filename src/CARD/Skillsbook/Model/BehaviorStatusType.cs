/*
 * Publication and approval states of a behavior, numbered 1 to 5, from admin publishing to admin
 * denial.
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum BehaviorStatusType
    {
        PublishedToSkillsbookByAdmin = 1,
        RemovedFromSkillsbookByAdmin = 2,
        AddedByTherapist = 3,
        AcceptedByAdmin = 4,
        DeniedByAdmin = 5
    }
}
