namespace CARD.Skillsbook.Core.Worksheets
{
    /// <summary>
    /// Saved state used to resume a trial set; no member is read yet.
    /// </summary>
    public class TrialSetRestore
    {
    }
}
