/*
 * Holds one input series for the chart view model: RawValue feeds Array and Radial charts,
 * HistoricalValues feeds History charts, and assigning either raises a change that rebuilds the
 * chart.
 */
using SciChartSimpleControl.SciChartSurfaceControl.Model;
using System.Collections.Generic;
using TikFramework.ViewModel;

namespace SciChartSimpleControl.SciChartSurfaceControl.ViewModel
{
    public class WrappedValuesViewModel : BaseViewModel
    {
        public string SeriesName { get; set; }

        private double[] _RawValue;
        public double[] RawValue
        {
            get { return _RawValue; }
            set { Set(ref _RawValue, value, nameof(RawValue)); }
        }

        private List<DateTimeDoubleValue> _HistoricalValues;
        public List<DateTimeDoubleValue> HistoricalValues
        {
            get { return _HistoricalValues; }
            set { Set(ref _HistoricalValues, value, nameof(HistoricalValues)); }
        }

        public WrappedValuesViewModel()
        {
            RawValue = null;
            // Only assigning a new list notifies; adding to this list in place does not redraw.
            HistoricalValues = new List<DateTimeDoubleValue>();
        }
    }
}
