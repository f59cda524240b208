namespace CARD.Skillsbook.Core.Worksheets
{
    /// <summary>
    /// The exemplars a data sheet will show next; no member is read yet.
    /// </summary>
    public class UpcomingExemplarsCollection
    {
    }
}
