/*
 * Supplies an untyped sequence of sample data for a plot.
 */
using System.Collections;
using System.Collections.Generic;

namespace CARD.Skillsbook.Core
{
    public interface ISamplePlotData
    {
        IEnumerable GetSampleData();
    }
}
