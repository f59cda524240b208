/*
 * Exemplar status codes 0 to 14, covering supervisor publishing and approval, readiness to master
 * or lose, and generalization; ISkillsBookStatus returns this type as SkillsBookStatus.
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum ExemplarMasteryStatus
    {
        None = 0,
        PublishedBySupervisor = 1,
        RemovedBySupervisor = 2,
        AddedByTherapist = 3,
        AcceptedBySupervisor = 4,
        DeniedBySupervisor = 5,
        ReadyToMaster = 6,
        ReadyToLose = 7,
        MasteryApproved = 8,
        LossApproved = 9,
        PotentiallyLost = 10,
        RecoveredFromPotentiallyLost = 11,
        ReadyToGeneralize = 12,
        ReadyToLoseGeneralization = 13,
        GeneralizationInProgress = 14,
    }

}
