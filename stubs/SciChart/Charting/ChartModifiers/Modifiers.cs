// Stand-in for the charting library's chart modifiers, which no registry serves: they react to no
// mouse input; the view binds their IsEnabled to its switches.
using System;
using System.Windows;
using System.Windows.Controls;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Holds the modifiers as its children, so that their bindings reach the surface's DataContext.
    /// </summary>
    public class ModifierGroup : Grid
    {
    }

    public class SeriesSelectionModifier : FrameworkElement
    {
        /// <summary>
        /// Raised when the selected series change; the stand-in selects nothing by mouse.
        /// </summary>
#pragma warning disable CS0067
        public event EventHandler SelectionChanged;
#pragma warning restore CS0067
    }

    public class VerticalSliceModifier : FrameworkElement
    {
    }

    public class RubberBandXyZoomModifier : FrameworkElement
    {
    }

    public class ZoomPanModifier : FrameworkElement
    {
    }

    public class MouseWheelZoomModifier : FrameworkElement
    {
    }

    public class RolloverModifier : FrameworkElement
    {
    }
}
