using SciChartSimpleControl.SciChartSurfaceControl.Model;
using System.Collections.Generic;
using TikFramework.ViewModel;

namespace SciChartSimpleControl.SciChartSurfaceControl.ViewModel
{
    /// <summary>
    /// One named input for the chart: RawValue feeds Array and Radial charts, HistoricalValues
    /// feeds History charts.
    /// </summary>
    public class WrappedValuesViewModel : BaseViewModel
    {
        public string SeriesName { get; set; }
        public double[] RawValue { get; set; }
        public List<DateTimeDoubleValue> HistoricalValues { get; set; }

        public WrappedValuesViewModel()
        {
            // Null RawValue means the item is skipped by Array and Radial until it is set.
            RawValue = null;
            HistoricalValues = new List<DateTimeDoubleValue>();
        }
    }
}
