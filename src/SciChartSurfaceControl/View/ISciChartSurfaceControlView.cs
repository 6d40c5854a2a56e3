namespace SciChartSimpleControl.SciChartSurfaceControl.View
{
    /// <summary>
    /// Marks the view of the chart surface control.
    /// </summary>
    public interface ISciChartSurfaceControlView
    {
    }
}
