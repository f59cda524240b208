/*
 * Builds an OxyPlot PlotModel from an untyped data source and a chart title.
 */
using OxyPlot;
using System.Collections;
using System.Collections.Generic;

namespace CARD.Skillsbook.Core
{
    public interface IPlotModel
    {
        PlotModel GetPlotModel(IEnumerable dataSource, string chartTitle);
    }
}
