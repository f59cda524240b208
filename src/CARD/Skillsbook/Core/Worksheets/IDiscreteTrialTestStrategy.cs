/*
 * Contract for a discrete-trial strategy: it picks the next exemplar from the trials so far,
 * exposes its target and distractor trials, can undo a trial, and raises MessageSent with a text
 * and a flag.
 */
using CARD.Skillsbook.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CARD.Skillsbook.Core.Worksheets
{
    public interface IDiscreteTrialTestStrategy
    {
        event Action<string, bool> MessageSent;

        CARDExemplarInfo GetNextExemplar(List<CARDPatientTrial> trials);
        DiscreteTrialType TrialType { get; }
        CARDExemplarInfo Target { get; }
        ReadOnlyCollection<CARDExemplarInfo> DistractorTrials { get; }
        void UndoTrial();
    }
}
