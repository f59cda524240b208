/*
 * Draws DateValue points as a line over time. The x axis is a TickPerValueDateTimeAxis, so each
 * point gets its own tick. The y axis is linear, with the same faint dark-blue gridlines as the
 * column chart. The list is sorted by date first, and the line series reads Date and Value from it
 * by property name. GetSampleData supplies six fixed points.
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
    public class TickPerValueDateTimeChart : IPlotModel, ISamplePlotData
    {
        public PlotModel GetPlotModel(IEnumerable dataSource, string chartTitle)
        {
            return GetPlotModel(dataSource, chartTitle, null);
        }

        public PlotModel GetPlotModel(IEnumerable dataSource, string chartTitle, string verticalAxisTitle = null)
        {
            // dataSource must be a List<DateValue>; any other type makes the cast null, and the
            // Sort call throws.
            var dateValues = dataSource as List<DateValue>;
            // Sorted in place, so the axis and the series both take the points in time order.
            dateValues.Sort((a, b) => a.Date.CompareTo(b.Date));

            var plotModel = new PlotModel();
            plotModel.Title = chartTitle;
            plotModel.PlotMargins = new OxyThickness(50, 20, 20, 50);
            var color = OxyColors.DarkBlue;

            // The axis gets the same list object that the series reads, so tick positions and
            // plotted points line up one to one.
            var dateAxis = new TickPerValueDateTimeAxis(dateValues)
            {
                CalendarWeekRule = System.Globalization.CalendarWeekRule.FirstFourDayWeek,
                FirstDayOfWeek = DayOfWeek.Monday
            };

            dateAxis.Position = OxyPlot.Axes.AxisPosition.Bottom;
            dateAxis.IntervalType = DateTimeIntervalType.Minutes;
            dateAxis.MinorIntervalType = DateTimeIntervalType.Minutes;
            // Only the hour is shown, so 10:30 AM on 1/1 reads "1/1 10 AM", and two points within
            // the same hour get identical labels.
            dateAxis.StringFormat = "M/d h tt";
            dateAxis.MajorGridlineStyle = LineStyle.Solid;
            dateAxis.MinorGridlineStyle = LineStyle.Solid;
            dateAxis.MajorGridlineColor = OxyColor.FromAColor(40, color);
            dateAxis.MinorGridlineColor = OxyColor.FromAColor(20, color);

            plotModel.Axes.Add(dateAxis);

            var yAxis = new LinearAxis();
            yAxis.Title = verticalAxisTitle;
            yAxis.MajorGridlineStyle = LineStyle.Solid;
            yAxis.MinorGridlineStyle = LineStyle.Solid;
            yAxis.MajorGridlineColor = OxyColor.FromAColor(40, color);
            yAxis.MinorGridlineColor = OxyColor.FromAColor(20, color);

            plotModel.Axes.Add(yAxis);

            var lineSeries = new LineSeries
                {
                    Color = OxyColor.FromArgb(255, 78, 154, 06),
                    MarkerFill = OxyColor.FromArgb(255, 78, 154, 06),
                    MarkerStroke = OxyColors.ForestGreen,
                    MarkerType = MarkerType.Plus,
                    StrokeThickness = 1
                };
            // These strings name DateValue properties that the series reads by name, so renaming
            // Date or Value means changing them too.
            lineSeries.DataFieldX = "Date";
            lineSeries.DataFieldY = "Value";
            lineSeries.ItemsSource = dataSource;
            plotModel.Series.Add(lineSeries);

            return plotModel;
        }

        public IEnumerable GetSampleData()
        {
            // DateTime.Parse uses the current culture, so under a day-first culture "1/2/2014"
            // becomes 1 February rather than 2 January.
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
