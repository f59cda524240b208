/*
 * Builds an OxyPlot column chart from a list of DateValue points. Each point becomes one category
 * on the bottom axis, labelled by its Label or else by its formatted date, and one column whose
 * height is its Value. Both axes share faint dark-blue gridlines, and neither axis can be panned
 * or zoomed. GetSampleData returns six fixed points in the shape GetPlotModel expects.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CARD.Skillsbook.Core
{
    public class CategoryChart : IPlotModel, ISamplePlotData
    {
        public PlotModel GetPlotModel(IEnumerable dataSource, string chartTitle)
        {
            return GetPlotModel(dataSource, chartTitle, null);
        }

        /// <summary>
        /// dataSource must be a List&lt;DateValue&gt;: for any other type the as cast yields null
        /// and the first Select below throws.
        /// </summary>
        public PlotModel GetPlotModel(IEnumerable dataSource, string chartTitle, string verticalAxisTitle = null)
        {
            var plotModel = new PlotModel();
            plotModel.Title = chartTitle;
            plotModel.PlotMargins = new OxyThickness(50, 20, 20, 70);
            var color = OxyColors.DarkBlue;

            var dateValues = dataSource as List<DateValue>;

            var dateAxis = new CategoryAxis();
            dateAxis.Position = OxyPlot.Axes.AxisPosition.Bottom;
            dateAxis.IsPanEnabled = false;
            dateAxis.IsZoomEnabled = false;
            dateAxis.Angle = -45;
            dateAxis.IsTickCentered = true;
            dateAxis.MajorGridlineStyle = LineStyle.Solid;
            dateAxis.MinorGridlineStyle = LineStyle.Solid;
            dateAxis.MajorGridlineColor = OxyColor.FromAColor(40, color);
            dateAxis.MinorGridlineColor = OxyColor.FromAColor(20, color);
            // Labels and columns are built from the same list in the same order, so column i sits
            // over label i. A point at 1/6/2014 2:00 PM with no Label reads "1/6 14:00".
            dateAxis.Labels.AddRange(dateValues.Select(s => s.Label ?? s.Date.ToString("M/d HH:mm")).ToList());
            plotModel.Axes.Add(dateAxis);

            var yAxis = new LinearAxis();
            // Adds 10% of the data range as headroom above the tallest column.
            yAxis.MaximumPadding = 0.1;
            yAxis.IsPanEnabled = false;
            yAxis.IsZoomEnabled = false;
            yAxis.Title = verticalAxisTitle;
            yAxis.MajorGridlineStyle = LineStyle.Solid;
            yAxis.MinorGridlineStyle = LineStyle.Solid;
            yAxis.MajorGridlineColor = OxyColor.FromAColor(40, color);
            yAxis.MinorGridlineColor = OxyColor.FromAColor(20, color);

            plotModel.Axes.Add(yAxis);

            // Each column shows its value with one decimal, so 5 prints as "5.0".
            var barSeries = new ColumnSeries
            {
                LabelFormatString = @"{0:0.0}"
            };

            var barItems = dateValues.Select(s => new ColumnItem { Value = s.Value }).ToList();
            barItems.ForEach(b => barSeries.Items.Add(b));
            plotModel.Series.Add(barSeries);

            return plotModel;
        }

        public IEnumerable GetSampleData()
        {
            return new List<DateValue>
                                   {
                                       new DateValue { Date = DateTime.Parse("1/1/2014 10:30AM"), Value = 5 },
                                       new DateValue { Date = DateTime.Parse("1/2/2014 1PM"), Value = 2 },
                                       new DateValue { Date = DateTime.Parse("1/3/2014 10:30AM"), Value = 3 },
                                       new DateValue { Date = DateTime.Parse("1/6/2014 10:30AM"), Value = 2 },
                                       new DateValue { Date = DateTime.Parse("1/6/2014 2:00PM"), Value = 3 },
                                       new DateValue { Date = DateTime.Parse("1/7/2014 5PM"), Value = 4 }
                                   };
        }
    }
}
