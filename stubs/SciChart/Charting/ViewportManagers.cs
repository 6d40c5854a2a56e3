// Stand-in for the charting library's viewport manager, which no registry serves.
using System;
using System.Windows.Threading;
using SciChart.Charting.Visuals;

namespace SciChart.Charting.ViewportManagers
{
    public interface IViewportManager
    {
        void BeginInvoke(Action action);
        void ZoomExtents();
    }

    /// <summary>
    /// Zooms the surface that it is bound to; the surface hands itself over.
    /// </summary>
    public class DefaultViewportManager : IViewportManager
    {
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

        internal SciChartSurface Surface;

        /// <summary>
        /// Queues the action on the dispatcher of the thread that made this manager.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            _dispatcher.BeginInvoke(action);
        }

        public void ZoomExtents()
        {
            if (Surface != null)
            {
                Surface.ZoomExtents();
            }
        }
    }
}
