/*
 * Selection sheet kinds numbered 1 to 4, from NetExemplar to Dtt.
 */
namespace CARD.Skillsbook.Core
{
    public enum SelectionSheetType
    {
        NetExemplar = 1,
        NetSD = 2,
        Tad = 3,
        Dtt = 4,
    }
}
