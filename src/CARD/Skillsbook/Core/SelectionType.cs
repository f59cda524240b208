namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// Selection kinds with sparse values: 1, 4, 8, 9 and 16.
    /// </summary>
    public enum SelectionType
    {
        NetSD = 1,
        NetExemplar = 4,
        Tad = 8,
        CareGiverTrainigs = 9,
        NetExemplarTemplate = 16
    }
}
