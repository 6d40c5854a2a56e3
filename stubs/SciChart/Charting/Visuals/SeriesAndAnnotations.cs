// Stand-in for the charting library's series and annotation visuals, which no registry serves:
// they draw nothing; the view's styles target them.
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public enum LineDrawMode
    {
        ClosedLines
    }

    public class FastColumnRenderableSeries : FrameworkElement
    {
    }

    public class FastImpulseRenderableSeries : FrameworkElement
    {
    }

    public class FastLineRenderableSeries : FrameworkElement
    {
    }

    public class FastMountainRenderableSeries : FrameworkElement
    {
    }

    public class XyScatterRenderableSeries : FrameworkElement
    {
    }
}

namespace SciChart.Charting.Visuals.Annotations
{
    public class VerticalLineAnnotation : FrameworkElement
    {
    }
}
