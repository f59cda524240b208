/*
 * Checks helpers that need no store or service: date combining and day suffixes, lenient
 * conversions, the log and its timers, request serialization, and the two chart builders. The
 * class has no Collection attribute, so xUnit may run it in parallel with other classes while it
 * writes to Log, which is reached through the type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Core.Utilities;
using CARD.Skillsbook.Core;
using OxyPlot.Axes;
using OxyPlot.Series;
using Xunit;

namespace CARD.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void DateTimeUtil_keeps_the_day_of_one_and_the_clock_of_the_other()
        {
            // The date comes from the first argument and the time of day, down to the millisecond,
            // from the second: 5 March 2026 combined with 14:20:05.250 gives 14:20:05.250 on 5
            // March.
            var combined = DateTimeUtil.CombineDateAndTime(new DateTime(2026, 3, 5), new DateTime(2001, 1, 1, 14, 20, 5, 250));
            Assert.Equal(new DateTime(2026, 3, 5, 14, 20, 5, 250), combined);

            var before = DateTime.Now;
            var constrained = DateTimeUtil.GetNowConstrained(new DateTime(2020, 2, 29));
            Assert.Equal(new DateTime(2020, 2, 29), constrained.Date);
            // The time window runs from one second before the call to just after it, so the time
            // part must be the current clock time.
            Assert.InRange(constrained.TimeOfDay, before.TimeOfDay.Subtract(TimeSpan.FromSeconds(1)), DateTime.Now.TimeOfDay);

            // 21 gets "st" but 12 gets "th", so the teens are not handled by their last digit
            // alone; 32, beyond any month's days, gives null.
            Assert.Equal("st", DateTimeUtil.GetDaySuffix(21));
            Assert.Equal("th", DateTimeUtil.GetDaySuffix(12));
            Assert.Null(DateTimeUtil.GetDaySuffix(32));
        }

        [Fact]
        public void SimpleConverter_falls_back_to_the_default_for_what_it_cannot_convert()
        {
            Assert.Equal(42, SimpleConverter.ConvertTo<int?>("42", null));
            // Text that is not a number falls back to the default passed in, and so does DBNull.
            Assert.Equal(7, SimpleConverter.ConvertTo("not a number", 7));
            Assert.Equal(7, SimpleConverter.ConvertTo(DBNull.Value, 7));
            // Null cannot become a value type, but it is a valid string.
            Assert.False(SimpleConverter.CanConvertTo<int>(null));
            Assert.True(SimpleConverter.CanConvertTo<string>(null));
            // ToNullable returns null when the value equals the second argument: 0 against 0 gives
            // null, while 5 against 0 stays 5.
            Assert.Null(SimpleConverter.ToNullable(0, 0));
            Assert.Equal(5, SimpleConverter.ToNullable(5, 0));
        }

        [Fact]
        public void Log_lines_reach_recent_messages_and_the_logged_event_and_timers_measure()
        {
            int raised = 0;
            EventHandler handler = (s, e) => raised++;
            Log.Logged += handler;
            try
            {
                Log.WriteLine("visit {0} of {1}", 2, 3);
                Log.WriteLine("failed", new InvalidOperationException("boom"), false);
            }
            finally
            {
                Log.Logged -= handler;
            }
            // Each WriteLine raises Logged once, so two lines give two raises.
            Assert.Equal(2, raised);
            Assert.Contains(Log.RecentMessages, m => m.Message == "visit 2 of 3" && m.Exception == null);
            Assert.Contains(Log.RecentMessages, m => m.Message == "failed" && m.Exception is InvalidOperationException);

            Log.TimerStart("tests.timer");
            System.Threading.Thread.Sleep(20);
            Assert.True(Log.TimerEnd("tests.timer") >= TimeSpan.FromMilliseconds(20));
            // A second TimerEnd for the same name returns zero, so ending a timer removes it.
            Assert.Equal(TimeSpan.Zero, Log.TimerEnd("tests.timer"));

            System.Threading.Tasks.Parallel.For(0, 20000, i => Log.WriteLine("parallel " + i));
            // All 20000 concurrent writes must be kept; ToList copies the messages before they are
            // counted.
            Assert.Equal(20000, Log.RecentMessages.ToList().Count(m => m.Message?.StartsWith("parallel ") == true));
        }

        [Fact]
        public void A_request_that_cannot_be_serialized_fails_rather_than_going_out_empty()
        {
            var client = new JsonServiceClientRetry("http://127.0.0.1");
            // Serializing with a null first argument must throw, rather than write an empty body
            // into the stream.
            Assert.Throws<InvalidOperationException>(() => client.SerializeToStream(null, new CARD.Skillsbook.ApiModel.SaveBehaviorData(), new System.IO.MemoryStream()));
        }

        [Fact]
        public void Charts_give_one_point_per_value()
        {
            var values = new List<DateValue>
            {
                new DateValue { Date = new DateTime(2026, 1, 1, 10, 30, 0), Value = 5 },
                new DateValue { Date = new DateTime(2026, 1, 2, 13, 0, 0), Value = 2, Label = "second" },
                new DateValue { Date = new DateTime(2026, 1, 3, 9, 0, 0), Value = 3 },
            };

            var columns = new CategoryChart().GetPlotModel(values, "Trials", "Count");
            var series = Assert.IsType<ColumnSeries>(Assert.Single(columns.Series));
            // The column values follow the input order.
            Assert.Equal(new[] { 5.0, 2.0, 3.0 }, series.Items.Select(i => i.Value));
            var labels = columns.Axes.OfType<CategoryAxis>().Single().Labels;
            // A value's label replaces its date; values without a label show month/day and 24-hour
            // time.
            Assert.Equal(new[] { "1/1 10:30", "second", "1/3 09:00" }, labels);

            var line = new TickPerValueDateTimeChart().GetPlotModel(values, "Trials");
            var lineSeries = Assert.IsType<LineSeries>(Assert.Single(line.Series));
            // The line series takes the list passed in as its own item source.
            Assert.Same(values, lineSeries.ItemsSource);
            var axis = line.Axes.OfType<TickPerValueDateTimeAxis>().Single();
            axis.GetTickValues(out var labelValues, out var tickValues, out var minor);
            // The axis puts one tick at each value's date and adds no minor ticks.
            Assert.Equal(values.Select(v => DateTimeAxis.ToDouble(v.Date)), tickValues);
            Assert.Empty(minor);

            var unordered = new List<DateValue> { values[2], values[0], values[1] };
            var sorted = new TickPerValueDateTimeChart().GetPlotModel(unordered, "Trials");
            var sortedSeries = (LineSeries)sorted.Series.Single();
            // Input given out of order comes back in the series sorted by date.
            Assert.Equal(values.Select(v => v.Date), sortedSeries.ItemsSource.Cast<DateValue>().Select(v => v.Date));
        }
    }
}
