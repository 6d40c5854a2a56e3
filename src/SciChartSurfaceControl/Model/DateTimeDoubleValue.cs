/*
 * Pairs a timestamp with a number; history charts plot Date as X and Value as Y.
 */
using System;

namespace SciChartSimpleControl.SciChartSurfaceControl.Model
{
    public class DateTimeDoubleValue
    {
        public DateTime Date { get; set; }
        public double Value { get; set; }

        public DateTimeDoubleValue(DateTime date, double value)
        {
            Date = date;
            Value = value;
        }
    }
}
