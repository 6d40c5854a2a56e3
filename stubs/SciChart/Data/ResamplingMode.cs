// Stand-in for the charting library's resampling modes, which no registry serves.
namespace SciChart.Data.Numerics
{
    public enum ResamplingMode
    {
        None
    }
}
