/*
 * One chart point: a timestamp, a numeric value and an optional text label.
 */
using System;

namespace CARD.Skillsbook.Core
{
    public class DateValue
    {
        public DateTime Date { get; set; }

        public double Value { get; set; }

        public string Label { get; set; }
    }
}
