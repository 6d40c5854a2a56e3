// Stand-in for the charting library's series view models, which no registry serves: they hold the
// values that the view would draw.
using System.Windows.Media;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Numerics;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// A series to plot: its data, the key of its style, its colour and whether it is selected.
    /// </summary>
    public interface IRenderableSeriesViewModel
    {
        IDataSeries DataSeries { get; set; }
        string StyleKey { get; set; }
        Color Stroke { get; set; }
        bool IsSelected { get; set; }
    }

    public abstract class BaseRenderableSeriesViewModel : IRenderableSeriesViewModel
    {
        public IDataSeries DataSeries { get; set; }
        public string StyleKey { get; set; }
        public Color Stroke { get; set; }
        public bool IsSelected { get; set; }
    }

    public class ColumnRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
    }

    public class ImpulseRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
    }

    public class LineRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
    }

    public class MountainRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
    }

    public class XyScatterRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
        public LineDrawMode DrawNaNAs { get; set; }
        public ResamplingMode ResamplingMode { get; set; }
    }
}
