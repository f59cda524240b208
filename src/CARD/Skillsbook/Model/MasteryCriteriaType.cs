using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Which skills a mastery criterion covers: All* for every skill of a data sheet, the others for
    /// one activity (question) of it.
    /// </summary>
    public enum MasteryCriteriaType
    {
        AllNetExemplar = 1,
        ActivityNetExemplar = 2,
        AllNetSD = 3,
        ActivityNetSD = 4,
        AllDttExemplar = 5,
        ActivityDttExemplar = 6,
        AllExemplarGeneralization = 7,
        ActivityExemplarGeneralization = 8,
        AllTeachingStep = 9,
        ActivityTeachingStep = 10
    }
}
