/*
 * Code-behind for the chart surface. Selection changes and slice removal become view model
 * commands. Two buttons export the rendered chart, one as a bitmap to the clipboard and one as a
 * PNG file that is then opened. Adding a slice turns a mouse position into an X-axis data value.
 * While that click is pending, zoom and the selection modifier are switched, and the view model's
 * own values are restored once the click arrives.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core;
using SciChartSimpleControl.SciChartSurfaceControl.ViewModel;
using TikFramework.View;

namespace SciChartSimpleControl.SciChartSurfaceControl.View
{
    public partial class SciChartSurfaceView : BaseControl<SciChartSurfaceViewModel>, ISciChartSurfaceControlView
    {
        /// <summary>
        /// The handler waiting for the click that places a slice, or null when none is armed.
        /// </summary>
        private MouseButtonEventHandler _pendingSliceClick;

        public SciChartSurfaceView()
        {
            InitializeComponent();
        }

        public SciChartSurfaceView(SciChartSurfaceViewModel vm)
            : this()
        {
            ViewModel = vm;
        }

        /// <summary>
        /// Assumes DataContext is a SciChartSurfaceViewModel; the command receives no argument.
        /// </summary>
        private void SeriesSelectionModifier_OnSelectionChanged(object sender, EventArgs e)
        {
            ((SciChartSurfaceViewModel)DataContext).SelectionChangedCommand.Execute(null);
        }

        private void ChartToClipboard_Click(object sender, RoutedEventArgs e)
        {
            // Renders the current chart surface into a bitmap that becomes the clipboard image.
            var bitmap = SciChartSurfaceInstance.ExportToBitmapSource();
            Clipboard.SetImage(bitmap);
            MessageBox.Show("Скопировано в буфер!");
        }

        private void ChartToHDD_Click(object sender, RoutedEventArgs e)
        {
            // Offers PNG only, starts on the desktop and appends .png when the user leaves out an
            // extension.
            var saveFileDialog = new SaveFileDialog
            {
                DefaultExt = "png",
                AddExtension = true,
                Filter = "Png Files|*.png",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
            };
            if (saveFileDialog.ShowDialog() == true)
            {
                this.SciChartSurfaceInstance.ExportToFile(saveFileDialog.FileName, ExportType.Png, false);
                // Opens the saved file with the shell's default program for PNG.
                Process.Start(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Adding a slice takes two clicks: the button arms the handler, and the next left-button
        /// release on this control places the slice. Nothing is armed when the surface has no Y
        /// axes, and a press while a handler is already armed is ignored.
        /// </summary>
        private void CreateSliceClick(object sender, RoutedEventArgs e)
        {
            if (_pendingSliceClick != null)
            {
                return;
            }

            // The current zoom setting is saved so that the click handler can restore it after
            // zoom is forced on while the click is pending.
            bool zoomState = ViewModel.ZoomEnabled;
            if (SciChartSurfaceInstance.YAxes.Count != 0)
            {
                ViewModel.ZoomEnabled = true;
                // Declared before it is assigned so the lambda can refer to itself and
                // unsubscribe.
                MouseButtonEventHandler mouseClick = null;
                ViewModel.SelectionModifierEnabled = false;
                mouseClick = (s, arg) =>
                                 {
                                     // Removing the handler and clearing the field first makes
                                     // each arming place at most one slice and lets the button arm
                                     // again.
                                     this.MouseLeftButtonUp -= mouseClick;
                                     _pendingSliceClick = null;
                                     ViewModel.ZoomEnabled = zoomState;
                                     // The X position is measured relative to the grid-lines panel
                                     // and then converted through the first X axis into a data
                                     // value, which the command receives.
                                     double sliceLineLocalX =
                                         arg.GetPosition(SciChartSurfaceInstance.GridLinesPanel).X;
                                     var dataSliceValue =
                                         SciChartSurfaceInstance.XAxes[0].GetDataValue(sliceLineLocalX);
                                     ViewModel.AddSliceCommand.Execute(dataSliceValue);
                                     // The selection modifier is turned on again only after the
                                     // slice has been added.
                                     ViewModel.SelectionModifierEnabled = true;
                                 };
                _pendingSliceClick = mouseClick;
                this.MouseLeftButtonUp += mouseClick;
            }
        }

        private void RemoveSliceClick(object sender, RoutedEventArgs e)
        {
            ((SciChartSurfaceViewModel)DataContext).RemoveSliceCommand.Execute(null);
        }
    }
}
