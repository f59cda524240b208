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
        ActivityNetExemplar = 2
    }
}
