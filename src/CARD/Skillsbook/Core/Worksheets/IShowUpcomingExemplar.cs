/*
 * Contract for worksheets that preview the upcoming exemplar: each query takes the trial list, the
 * Can methods report whether skipping the current or upcoming exemplar is allowed, and UndoSkip
 * pairs with CanUndoSkip.
 */
using System.Collections.Generic;

namespace CARD.Skillsbook.Core.Worksheets
{
    public interface IShowUpcomingExemplar
    {
        CARDExemplarInfo GetUpcoming(List<CARDPatientTrial> trials);
        bool CanSkipCurrent(List<CARDPatientTrial> trials, CARDExemplarInfo current);
        bool CanSkipUpcoming(List<CARDPatientTrial> trials);
        CARDExemplarInfo SkipCurrent(List<CARDPatientTrial> trials, CARDExemplarInfo exemplarToSkip);
        void SkipUpcoming(List<CARDPatientTrial> trials, CARDExemplarInfo exemplarToSkip);
        bool CanUndoSkip { get; }
        void UndoSkip();
        string SkipMessage { get; }
        UpcomingExemplarsCollection UpcomingPreview { get; }
    }
}
