using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Kind of a patient note; the *Set members are notes on one trial set of that data sheet.
    /// Stored and sent as numbers, so the values must stay fixed.
    /// </summary>
    public enum NoteTypes
    {
        Correspondence = 1,
        General = 2,
        Session = 3,
        Safety = 4,
        DttSet = 5,
        TadSet = 6,
        NetSDSet = 7,
        NetExemplarSet = 8
    }
}
