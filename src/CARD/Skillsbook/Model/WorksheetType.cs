using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Data sheet a trial, note or exemplar belongs to. NetSD, NetExemplar, Tad and
    /// CareGiverTraining share their numbers with SelectionType; the exemplar generalization sheet
    /// is sent as 16, so NetExemplarTemplate takes 32 here although SelectionType gives it 16.
    /// </summary>
    public enum WorksheetType
    {
        NetSD = 1,
        Dtt = 2,
        NetExemplar = 4,
        Tad = 8,
        CareGiverTraining = 9,
        ExemplarGeneralization = 16,
        NetExemplarTemplate = 32
    }
}
