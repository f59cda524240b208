/*
 * Trial types numbered 1 to 12, each with an EnumDescription display text; some of those texts
 * differ from the member name.
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum DiscreteTrialType
    {
        [EnumDescription("Mass Trial")]
        MassTrial = 1,
        [EnumDescription("Expanded Trial")]
        ExpandedTrial = 2,
        [EnumDescription("Random Rotation")]
        RandomRotation = 3,
        [EnumDescription("Random Rotation (Manual)")]
        RandomRotationManual = 4,
        [EnumDescription("Random Rotation (Multi-Targets)")]
        RandomRotationMultipleTargets = 5,
        /// <summary>
        /// NetSD displays as NET-Activity, TAD displays as Teaching Steps, and CareGiverGoals
        /// displays as Goals.
        /// </summary>
        [EnumDescription("NET-Activity")]
        NetSD = 6,
        [EnumDescription("NET-Exemplar")]
        NetExemplar = 7,
        [EnumDescription("Teaching Steps")]
        TAD = 8,
        [EnumDescription("Exemplar Generalization")]
        ExemplarGeneralization = 9,
        [EnumDescription("Mands")]
        Mands = 10,
        [EnumDescription("Tacts")]
        Tacts = 11,
        [EnumDescription("Goals")]
        CareGiverGoals = 12,
    }
}
