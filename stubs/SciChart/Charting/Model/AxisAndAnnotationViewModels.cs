// Stand-in for the charting library's axis and annotation view models, which no registry serves.
using System;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Model.ChartSeries
{
    public interface IAxisViewModel
    {
        string Id { get; set; }
        AutoRange AutoRange { get; set; }
    }

    public abstract class AxisBaseViewModel : IAxisViewModel
    {
        public string Id { get; set; }
        public AutoRange AutoRange { get; set; }
    }

    public class NumericAxisViewModel : AxisBaseViewModel
    {
    }

    public class DateTimeAxisViewModel : AxisBaseViewModel
    {
    }

    /// <summary>
    /// An annotation placed at X1: a double on a numeric X axis, a DateTime on a DateTime one.
    /// </summary>
    public interface IAnnotationViewModel
    {
        IComparable X1 { get; set; }
        bool IsSelected { get; set; }
    }

    public class VerticalLineAnnotationViewModel : IAnnotationViewModel
    {
        public string StyleKey { get; set; }
        public IComparable X1 { get; set; }
        public bool IsSelected { get; set; }
    }
}
