// Stand-in for the charting library's surface, which no registry serves: a renderer, so it draws
// nothing, but it holds what the view binds to it, zooms its X axes to the data and exports itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core;

namespace SciChart.Charting.Visuals
{
    public class SciChartSurface : Grid
    {
        public static readonly DependencyProperty RenderableSeriesProperty = DependencyProperty.Register(
            nameof(RenderableSeries), typeof(IEnumerable<IRenderableSeriesViewModel>), typeof(SciChartSurface));

        public static readonly DependencyProperty XAxesProperty = DependencyProperty.Register(
            nameof(XAxes), typeof(AxisCollection), typeof(SciChartSurface));

        public static readonly DependencyProperty AnnotationsProperty = DependencyProperty.Register(
            nameof(Annotations), typeof(IEnumerable<IAnnotationViewModel>), typeof(SciChartSurface));

        public static readonly DependencyProperty ViewportManagerProperty = DependencyProperty.Register(
            nameof(ViewportManager), typeof(IViewportManager), typeof(SciChartSurface),
            new PropertyMetadata(OnViewportManagerChanged));

        public static readonly DependencyProperty ChartTitleProperty = DependencyProperty.Register(
            nameof(ChartTitle), typeof(string), typeof(SciChartSurface));

        private readonly AxisCollection _yAxes = new AxisCollection();
        private UIElement _chartModifier;

        /// <summary>
        /// The transparent background lets a click on an empty chart reach the view.
        /// </summary>
        public SciChartSurface()
        {
            Background = Brushes.Transparent;
            GridLinesPanel = new Grid();
            Children.Add(GridLinesPanel);
        }

        public IEnumerable<IRenderableSeriesViewModel> RenderableSeries
        {
            get { return (IEnumerable<IRenderableSeriesViewModel>)GetValue(RenderableSeriesProperty); }
            set { SetValue(RenderableSeriesProperty, value); }
        }

        public AxisCollection XAxes
        {
            get { return (AxisCollection)GetValue(XAxesProperty); }
            set { SetValue(XAxesProperty, value); }
        }

        public AxisCollection YAxes
        {
            get { return _yAxes; }
        }

        public IEnumerable<IAnnotationViewModel> Annotations
        {
            get { return (IEnumerable<IAnnotationViewModel>)GetValue(AnnotationsProperty); }
            set { SetValue(AnnotationsProperty, value); }
        }

        public IViewportManager ViewportManager
        {
            get { return (IViewportManager)GetValue(ViewportManagerProperty); }
            set { SetValue(ViewportManagerProperty, value); }
        }

        public string ChartTitle
        {
            get { return (string)GetValue(ChartTitleProperty); }
            set { SetValue(ChartTitleProperty, value); }
        }

        /// <summary>
        /// The modifier joins the surface's children, so that its bindings reach the DataContext.
        /// </summary>
        public UIElement ChartModifier
        {
            get { return _chartModifier; }
            set
            {
                if (_chartModifier != null)
                {
                    Children.Remove(_chartModifier);
                }

                _chartModifier = value;
                Children.Add(value);
            }
        }

        /// <summary>
        /// The plot area: pixel positions are measured on it.
        /// </summary>
        public Panel GridLinesPanel { get; private set; }

        public BitmapSource ExportToBitmapSource()
        {
            var bitmap = new RenderTargetBitmap(
                (int)ActualWidth, (int)ActualHeight, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(this);
            return bitmap;
        }

        /// <summary>
        /// Writes the exported bitmap as PNG, the one export type there is.
        /// </summary>
        public void ExportToFile(string fileName, ExportType exportType, bool useXamlRenderSurface)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(ExportToBitmapSource()));
            using (var stream = File.Create(fileName))
            {
                encoder.Save(stream);
            }
        }

        /// <summary>
        /// Sets each X axis's visible range to the X extent of the plotted data; DateTime values
        /// count by their ticks.
        /// </summary>
        internal void ZoomExtents()
        {
            if (RenderableSeries == null || XAxes == null)
            {
                return;
            }

            var xValues = RenderableSeries
                .Where(series => series.DataSeries != null)
                .SelectMany(series => series.DataSeries.XValues.Cast<object>())
                .Select(x => x is DateTime ? ((DateTime)x).Ticks : Convert.ToDouble(x))
                .ToList();
            if (xValues.Count == 0)
            {
                return;
            }

            foreach (var axis in XAxes)
            {
                axis.VisibleMin = xValues.Min();
                axis.VisibleMax = xValues.Max();
                axis.ParentSurface = this;
            }
        }

        private static void OnViewportManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewportManager = e.NewValue as DefaultViewportManager;
            if (viewportManager != null)
            {
                viewportManager.Surface = (SciChartSurface)d;
            }
        }
    }
}
