/*
 * Date-time axis that puts one major tick and label at each data point's date instead of at
 * regular intervals, and draws no minor ticks.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System.Collections;
using System.Collections.Generic;

namespace CARD.Skillsbook.Core
{
    public class TickPerValueDateTimeAxis : DateTimeAxis
    {
        IEnumerable dataSource;
        public TickPerValueDateTimeAxis(IEnumerable dataSource)
        {
            this.dataSource = dataSource;
        }

        public override void GetTickValues(out IList<double> majorLabelValues, out IList<double> majorTickValues, out IList<double> minorTickValues)
        {
            majorLabelValues = new List<double>();
            majorTickValues = new List<double>();
            minorTickValues = new List<double>();
            // Every item must be a DateValue, or the as cast yields null and reading Date throws.
            // Equal dates give repeated ticks.
            foreach (var item in dataSource)
            {
                var dateValue = item as DateValue;
                var tickValue = ToDouble(dateValue.Date);
                majorLabelValues.Add(tickValue);
                majorTickValues.Add(tickValue);
            }
        }
    }
}
