// Stand-in for the charting library's axes, which no registry serves: they draw nothing, but map a
// pixel onto the visible range.
using System;
using System.Collections.ObjectModel;
using SciChart.Charting.Model.ChartSeries;

namespace SciChart.Charting.Visuals.Axes
{
    public enum AutoRange
    {
        Once
    }

    public abstract class AxisBase
    {
        /// <summary>
        /// The visible range, as doubles (DateTime ticks on a DateTime axis); the surface sets it
        /// to the X extent of its data when it zooms to extents.
        /// </summary>
        internal double VisibleMin;
        internal double VisibleMax;
        internal SciChartSurface ParentSurface;

        /// <summary>
        /// Maps a pixel across the plot's width onto the visible range.
        /// </summary>
        public IComparable GetDataValue(double pixelCoordinate)
        {
            var width = ParentSurface == null ? 0 : ParentSurface.GridLinesPanel.ActualWidth;
            var value = width > 0
                ? VisibleMin + (VisibleMax - VisibleMin) * pixelCoordinate / width
                : VisibleMin;
            return ToDataValue(value);
        }

        protected abstract IComparable ToDataValue(double value);
    }

    public class NumericAxis : AxisBase
    {
        protected override IComparable ToDataValue(double value)
        {
            return value;
        }
    }

    public class DateTimeAxis : AxisBase
    {
        protected override IComparable ToDataValue(double value)
        {
            return new DateTime((long)value);
        }
    }

    public class AxisCollection : ObservableCollection<AxisBase>
    {
        public AxisCollection()
        {
        }

        /// <summary>
        /// Holds one axis for each view model, made anew whenever the view models change.
        /// </summary>
        internal AxisCollection(ObservableCollection<IAxisViewModel> viewModels)
        {
            viewModels.CollectionChanged += (sender, e) => Fill(viewModels);
            Fill(viewModels);
        }

        private void Fill(ObservableCollection<IAxisViewModel> viewModels)
        {
            Clear();
            foreach (var viewModel in viewModels)
            {
                Add(viewModel is DateTimeAxisViewModel ? (AxisBase)new DateTimeAxis() : new NumericAxis());
            }
        }
    }
}
