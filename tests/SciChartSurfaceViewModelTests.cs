/*
 * Drives SciChartSurfaceViewModel through its public collections, commands and properties, then
 * reads RenderableSeriesViewModels, XAxes and AnnotationsCollection to see what would be plotted.
 * Inputs go into ValuesCollection as WrappedValuesViewModel items, each carrying raw values and a
 * dated history. ControlChartType selects which of the two is plotted. Some tests set the type
 * before adding inputs and others after, so both orders are expected to rebuild the series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes;
using SciChartSimpleControl.SciChartSurfaceControl.Model;
using SciChartSimpleControl.SciChartSurfaceControl.ViewModel;
using Xunit;

namespace SciChartSimpleControl.Tests
{
    /// <summary>
    /// The jobs of the chart control, through the view model that its view creates.
    /// </summary>
    public class SciChartSurfaceViewModelTests
    {
        /// <summary>
        /// A fixed base date keeps the history's X values and the slice dates exact, so they can be
        /// compared.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 1, 1);

        /// <summary>
        /// The history has historyLength points, one minute apart from Start, with Y set to ten
        /// times the index; for example, 3 gives (Start, 0), (Start+1min, 10) and (Start+2min, 20).
        /// A length of 0 gives an empty list, not null.
        /// </summary>
        private static WrappedValuesViewModel Input(string name, double[] raw, int historyLength = 0)
        {
            return new WrappedValuesViewModel
            {
                SeriesName = name,
                RawValue = raw,
                HistoricalValues = Enumerable.Range(0, historyLength)
                    .Select(i => new DateTimeDoubleValue(Start.AddMinutes(i), i * 10))
                    .ToList()
            };
        }

        /// <summary>
        /// The cast throws if the series holds another X type, so each test picks double for Array
        /// and Radial and DateTime for History.
        /// </summary>
        private static XyDataSeries<TX, double> Data<TX>(IRenderableSeriesViewModel series)
        {
            return (XyDataSeries<TX, double>)series.DataSeries;
        }

        /// <summary>
        /// The chart type is left at its default, which the Array tests rely on. A null array is
        /// passed through as an input without values.
        /// </summary>
        private static SciChartSurfaceViewModel ShownArray(params double[][] raws)
        {
            var viewModel = new SciChartSurfaceViewModel();
            foreach (var raw in raws)
            {
                viewModel.ValuesCollection.Add(Input("raw", raw));
            }

            return viewModel;
        }

        [Fact]
        public void Demo_input_on_Array_plots_index_against_values()
        {
            // The initializer sets the type before any input exists, so the plot comes from adding
            // the input.
            var viewModel = new SciChartSurfaceViewModel { ControlChartType = ChartTypes.Array };
            viewModel.ValuesCollection.Add(Input("demo", new double[] { 1, 3, 2, 5 }, 4));

            var series = Assert.Single(viewModel.RenderableSeriesViewModels);
            Assert.IsType<LineRenderableSeriesViewModel>(series);
            // On Array, X is the index of each raw value, 0 to 3 for four values, and the four
            // history points are ignored.
            Assert.Equal(new double[] { 0, 1, 2, 3 }, Data<double>(series).XValues);
            Assert.Equal(new double[] { 1, 3, 2, 5 }, Data<double>(series).YValues);
            Assert.Equal("demo", series.DataSeries.SeriesName);
            Assert.Equal(new ColorsHelper().GetColor(0), series.Stroke);
            // Zoom to extents is enabled once a series exists; the Clear test checks the opposite.
            Assert.True(viewModel.ZoomExtentsCommand.CanExecute(null));
        }

        [Fact]
        public void History_plots_dates_and_skips_inputs_without_history()
        {
            var viewModel = new SciChartSurfaceViewModel { ControlChartType = ChartTypes.History };
            // This input has raw values but an empty history, so on History it gets no series.
            viewModel.ValuesCollection.Add(Input("none", new double[] { 1 }));
            viewModel.ValuesCollection.Add(Input("dated", null, 3));

            var series = Assert.Single(viewModel.RenderableSeriesViewModels);
            Assert.Equal(new[] { Start, Start.AddMinutes(1), Start.AddMinutes(2) }, Data<DateTime>(series).XValues);
            Assert.Equal(new double[] { 0, 10, 20 }, Data<DateTime>(series).YValues);
            Assert.Equal("dated", series.DataSeries.SeriesName);
            // The skipped input uses up no colour.
            Assert.Equal(new ColorsHelper().GetColor(0), series.Stroke);
        }

        [Fact]
        public void Array_skips_inputs_without_values_and_colours_by_series_index()
        {
            // A null array and an empty array are both skipped, so four inputs give two series.
            var viewModel = ShownArray(null, new double[] { 4 }, new double[0], new double[] { 6 });

            Assert.Equal(2, viewModel.RenderableSeriesViewModels.Count);
            Assert.Equal(new double[] { 4 }, Data<double>(viewModel.RenderableSeriesViewModels[0]).YValues);
            // The second series plotted gets palette colour 1, although it came from the fourth
            // input.
            Assert.Equal(new ColorsHelper().GetColor(1), viewModel.RenderableSeriesViewModels[1].Stroke);
        }

        [Fact]
        public void Radial_plots_the_first_input_against_the_second_cut_to_the_shorter()
        {
            // The type is set after the inputs are added, so the change itself must rebuild the
            // series: the first input's values become X and the second's become Y. Both are cut to
            // the shorter length of 3.
            var viewModel = ShownArray(new double[] { 1, 2, 3, 4, 5 }, new double[] { 7, 8, 9 });
            viewModel.ControlChartType = ChartTypes.Radial;

            var series = Assert.Single(viewModel.RenderableSeriesViewModels);
            Assert.Equal(new double[] { 1, 2, 3 }, Data<double>(series).XValues);
            Assert.Equal(new double[] { 7, 8, 9 }, Data<double>(series).YValues);
        }

        [Fact]
        public void Radial_needs_exactly_two_inputs_with_values()
        {
            // Three inputs and a second input without values both leave Radial with nothing to
            // plot.
            var three = ShownArray(new double[] { 1 }, new double[] { 2 }, new double[] { 3 });
            three.ControlChartType = ChartTypes.Radial;
            var secondWithoutValues = ShownArray(new double[] { 1 }, null);
            secondWithoutValues.ControlChartType = ChartTypes.Radial;

            Assert.Empty(three.RenderableSeriesViewModels);
            Assert.Empty(secondWithoutValues.RenderableSeriesViewModels);
        }

        [Fact]
        public void Setting_a_shown_inputs_values_redraws()
        {
            var viewModel = ShownArray(new double[] { 1, 2 });

            // Replacing RawValue on an input already in the collection is expected to redraw, not
            // only adding an input.
            viewModel.ValuesCollection[0].RawValue = new double[] { 5, 6, 7 };

            var series = Assert.Single(viewModel.RenderableSeriesViewModels);
            Assert.Equal(new double[] { 5, 6, 7 }, Data<double>(series).YValues);
        }

        [Fact]
        public void Changing_chart_type_swaps_the_X_axis_and_rebuilds_the_series()
        {
            var viewModel = new SciChartSurfaceViewModel();
            viewModel.ValuesCollection.Add(Input("both", new double[] { 1, 2 }, 3));

            // History swaps in one DateTime axis and rebuilds from the three history points; going
            // back to Array gives a numeric axis and the two raw values.
            viewModel.ControlChartType = ChartTypes.History;

            var axis = Assert.IsType<DateTimeAxisViewModel>(Assert.Single(viewModel.XAxes));
            Assert.Equal("DefaultAxisId", axis.Id);
            Assert.Equal(AutoRange.Once, axis.AutoRange);
            Assert.Equal(3, Data<DateTime>(Assert.Single(viewModel.RenderableSeriesViewModels)).XValues.Count);

            viewModel.ControlChartType = ChartTypes.Array;

            Assert.IsType<NumericAxisViewModel>(Assert.Single(viewModel.XAxes));
            Assert.Equal(2, Data<double>(Assert.Single(viewModel.RenderableSeriesViewModels)).XValues.Count);
        }

        [Fact]
        public void Clearing_the_inputs_removes_every_series_and_keeps_the_chart_type()
        {
            var viewModel = new SciChartSurfaceViewModel { ControlChartType = ChartTypes.History };
            viewModel.ValuesCollection.Add(Input("dated", null, 2));

            // Clearing removes the series but keeps History, and with nothing plotted zoom to
            // extents turns off.
            viewModel.ValuesCollection.Clear();

            Assert.Empty(viewModel.RenderableSeriesViewModels);
            Assert.Equal(ChartTypes.History, viewModel.ControlChartType);
            Assert.False(viewModel.ZoomExtentsCommand.CanExecute(null));
        }

        [Fact]
        public void Slices_are_dated_on_History_and_the_selected_ones_are_removed()
        {
            var viewModel = new SciChartSurfaceViewModel { ControlChartType = ChartTypes.History };
            // The command's parameter is the slice's X position, a DateTime on History.
            // RemoveSliceCommand removes only the selected slices.
            viewModel.AddSliceCommand.Execute(Start);
            viewModel.AddSliceCommand.Execute(Start.AddDays(1));
            viewModel.AnnotationsCollection[0].IsSelected = true;

            viewModel.RemoveSliceCommand.Execute(null);

            Assert.Equal(new List<DateTime> { Start.AddDays(1) }, viewModel.GetSlicesDates());
        }

        [Fact]
        public void Slices_on_Array_hold_doubles_and_have_no_dates()
        {
            var viewModel = new SciChartSurfaceViewModel();

            viewModel.AddSliceCommand.Execute(2.5);

            Assert.Equal(2.5, Assert.Single(viewModel.AnnotationsCollection).X1);
            // On Array, GetSlicesDates gives null rather than an empty list.
            Assert.Null(viewModel.GetSlicesDates());

            // A slice from Array has no date once the type is History.
            viewModel.ControlChartType = ChartTypes.History;
            Assert.Empty(viewModel.GetSlicesDates());
        }

        [Fact]
        public void RemoveCommand_is_enabled_by_a_selection_and_removes_the_selected_series()
        {
            var viewModel = ShownArray(new double[] { 1 }, new double[] { 2 });
            // The flag shows that SelectionChangedCommand raises RemoveCommand's
            // CanExecuteChanged, so bound buttons ask again.
            var raised = false;
            viewModel.RemoveCommand.CanExecuteChanged += (sender, e) => raised = true;
            Assert.False(viewModel.RemoveCommand.CanExecute(null));

            var kept = viewModel.RenderableSeriesViewModels[0];
            // IsSelected is set on the series directly, then the selection command is run, as the
            // test expects that command to refresh RemoveCommand.
            viewModel.RenderableSeriesViewModels[1].IsSelected = true;
            viewModel.SelectionChangedCommand.Execute(null);
            Assert.True(raised);
            Assert.True(viewModel.RemoveCommand.CanExecute(null));

            viewModel.RemoveCommand.Execute(null);

            // Same instance: the unselected series is kept as it was, not rebuilt.
            Assert.Same(kept, Assert.Single(viewModel.RenderableSeriesViewModels));
        }

        [Fact]
        public void Series_type_replaces_the_first_selected_series_on_the_same_data()
        {
            var viewModel = ShownArray(new double[] { 1 }, new double[] { 2 });
            var selected = viewModel.RenderableSeriesViewModels[1];
            selected.IsSelected = true;

            // With one series selected, the new type replaces it at the same index on the same
            // DataSeries and keeps it selected; the other series stays a line.
            viewModel.SelectedSeriesType = SeriesTypes.Column;

            var replaced = Assert.IsType<ColumnRenderableSeriesViewModel>(viewModel.RenderableSeriesViewModels[1]);
            Assert.Same(selected.DataSeries, replaced.DataSeries);
            Assert.True(replaced.IsSelected);
            Assert.IsType<LineRenderableSeriesViewModel>(viewModel.RenderableSeriesViewModels[0]);
        }

        [Fact]
        public void AddCommand_plots_given_or_random_walk_data_and_ClearCommand_clears_series_and_slices()
        {
            // The type is set first, so AddCommand builds mountain series.
            var viewModel = new SciChartSurfaceViewModel { SelectedSeriesType = SeriesTypes.Mountain };
            var given = new XyDataSeries<double, double>();

            viewModel.AddCommand.Execute(given);
            // With no data given, a random walk of 50 points is plotted, X 0 to 49; its Y values
            // are random and left unchecked.
            viewModel.AddCommand.Execute(null);

            Assert.Same(given, viewModel.RenderableSeriesViewModels[0].DataSeries);
            var walk = Assert.IsType<MountainRenderableSeriesViewModel>(viewModel.RenderableSeriesViewModels[1]);
            Assert.Equal(Enumerable.Range(0, 50).Select(x => (double)x), Data<double>(walk).XValues);

            viewModel.AddSliceCommand.Execute(1.0);
            // One ClearCommand empties both the series and the slices.
            viewModel.ClearCommand.Execute(null);

            Assert.Empty(viewModel.RenderableSeriesViewModels);
            Assert.Empty(viewModel.AnnotationsCollection);
        }

        [Fact]
        public void Zoom_and_pan_are_exclusive()
        {
            var viewModel = new SciChartSurfaceViewModel();
            // Zoom is on and pan is off by default; turning either one on turns the other off.
            Assert.True(viewModel.ZoomEnabled);
            Assert.False(viewModel.PanEnabled);

            viewModel.PanEnabled = true;
            Assert.False(viewModel.ZoomEnabled);

            viewModel.ZoomEnabled = true;
            Assert.False(viewModel.PanEnabled);
        }
    }
}
