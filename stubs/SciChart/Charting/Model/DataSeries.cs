// Stand-in for the charting library's data series, which no registry serves: holds the real values.
using System.Collections;
using System.Collections.Generic;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// A named series of X values, each with its Y value.
    /// </summary>
    public interface IDataSeries
    {
        string SeriesName { get; set; }
        bool AcceptsUnsortedData { get; set; }
        IList XValues { get; }
    }

    public interface IXyDataSeries<TX, TY> : IDataSeries
    {
    }

    public class XyDataSeries<TX, TY> : IXyDataSeries<TX, TY>
    {
        private readonly List<TX> _xValues = new List<TX>();
        private readonly List<TY> _yValues = new List<TY>();

        public string SeriesName { get; set; }
        public bool AcceptsUnsortedData { get; set; }

        public IReadOnlyList<TX> XValues
        {
            get { return _xValues; }
        }

        public IReadOnlyList<TY> YValues
        {
            get { return _yValues; }
        }

        IList IDataSeries.XValues
        {
            get { return _xValues; }
        }

        /// <summary>
        /// Appends the pairs in order; X and Y are paired by position.
        /// </summary>
        public void Append(IEnumerable<TX> x, IEnumerable<TY> y)
        {
            _xValues.AddRange(x);
            _yValues.AddRange(y);
        }
    }
}
