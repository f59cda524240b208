/*
 * Returns a TrialSetRestore object from its implementer.
 */
namespace CARD.Skillsbook.Core.Worksheets
{
    public interface IGetTrialSetRestore
    {
        TrialSetRestore GetRestore();
    }
}
