/*
 * Drives a SciChart surface from a collection of WrappedValuesViewModel inputs: any change to
 * ValuesCollection, or to an item's RawValue or HistoricalValues, rebuilds every series through
 * UpdateDataSeries. ControlChartType picks both the X axis kind and how inputs become series:
 * Array plots each raw array against its indices, History plots timestamped values, and Radial
 * pairs two arrays as X and Y. The view binds to XAxes, RenderableSeriesViewModels and
 * AnnotationsCollection, while commands add or remove series and vertical slice lines. Zoom and
 * pan flags are kept opposite, and every rebuild ends by asking the viewport manager to zoom to
 * the data extents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using SciChart.Charting;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Numerics;
using SciChartSimpleControl.SciChartSurfaceControl.Model;
using TikFramework.Command;
using TikFramework.ViewModel;

namespace SciChartSimpleControl.SciChartSurfaceControl.ViewModel
{
    public enum ChartTypes
    {
        Array,
        History,
        Radial
    }

    public class SciChartSurfaceViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing field; its default is Column until the constructor sets Line.
        /// </summary>
        private SeriesTypes _selectedSeriesType;

        #region Values
        private bool _ZoomEnabled;
        /// <summary>
        /// Zoom and pan are kept opposite: setting ZoomEnabled true sets PanEnabled false, whose
        /// setter then tries ZoomEnabled = true, hits the equality check and returns, so the mutual
        /// calls stop after one bounce.
        /// </summary>
        public bool ZoomEnabled
        {
            get { return _ZoomEnabled; }
            set
            {
                if (_ZoomEnabled == value)
                {
                    return;
                }

                // Reached only on a real change, so PanEnabled is updated only then.
                Set(ref _ZoomEnabled, value, nameof(ZoomEnabled));
                PanEnabled = !value;
            }
        }

        private bool _PanEnabled;
        public bool PanEnabled
        {
            get { return _PanEnabled; }
            set
            {
                if (_PanEnabled == value)
                {
                    return;
                }

                Set(ref _PanEnabled, value, nameof(PanEnabled));
                ZoomEnabled = !value;
            }
        }

        private bool _MouseWheelEnabled;
        public bool MouseWheelEnabled
        {
            get { return _MouseWheelEnabled; }
            set
            {
                if (_MouseWheelEnabled == value)
                {
                    return;
                }

                Set(ref _MouseWheelEnabled, value, nameof(MouseWheelEnabled));
            }
        }

        private bool _RollOverEnabled;
        public bool RollOverEnabled
        {
            get { return _RollOverEnabled; }
            set { Set(ref _RollOverEnabled, value, nameof(RollOverEnabled)); }
        }

        private bool _SelectionModifierEnabled;
        public bool SelectionModifierEnabled
        {
            get { return _SelectionModifierEnabled; }
            set { Set(ref _SelectionModifierEnabled, value, nameof(SelectionModifierEnabled)); }
        }

        private string _ChartTitle;
        public string ChartTitle
        {
            get { return _ChartTitle; }
            set { Set(ref _ChartTitle, value, nameof(ChartTitle)); }
        }

        private AutoRange _AutoRangeMode;
        /// <summary>
        /// Also pushed onto every existing X axis; UpdateXAxisType reads it again for each new
        /// axis, so the mode survives a chart type change.
        /// </summary>
        public AutoRange AutoRangeMode
        {
            get { return _AutoRangeMode; }
            set
            {
                Set(ref _AutoRangeMode, value, nameof(AutoRangeMode));
                UpdateXAxesAutoRangeProperty();
            }
        }

        /// <summary>
        /// Supplies series colors by index; it is created in the constructor after the first
        /// rebuild, which calls no color lookup then because ValuesCollection is still empty.
        /// </summary>
        private ColorsHelper ColorsHelperInstance;

        private void UpdateXAxesAutoRangeProperty()
        {
            foreach (var axis in XAxes)
            {
                axis.AutoRange = AutoRangeMode;
            }
        }

        private ChartTypes _ControlChartType;
        /// <summary>
        /// Setting this always rebuilds the axis first and then the series, even for an unchanged
        /// value, because History needs a DateTime axis to match the DateTime X values
        /// FillHistorySeries produces.
        /// </summary>
        public ChartTypes ControlChartType
        {
            get { return _ControlChartType; }
            set
            {
                Set(ref _ControlChartType, value, nameof(ControlChartType));
                UpdateXAxisType();
                UpdateDataSeries();
            }
        }

        private void UpdateXAxisType()
        {
            // Cleared first so exactly one X axis remains after each switch.
            XAxes.Clear();

            IAxisViewModel newAxis;
            switch (ControlChartType)
            {
                case ChartTypes.Array:
                // Radial uses the same numeric axis as Array, since FillRadialSeries builds double
                // X values.
                case ChartTypes.Radial:
                default:
                    newAxis = new NumericAxisViewModel {Id = "DefaultAxisId", AutoRange = AutoRangeMode};
                    break;
                case ChartTypes.History:
                    newAxis = new DateTimeAxisViewModel {Id = "DefaultAxisId", AutoRange = AutoRangeMode};
                    break;
            }

            XAxes.Add(newAxis);
        }

        /// <summary>
        /// Returns null for any chart type other than History, because only there are slices
        /// added with a DateTime X1.
        /// </summary>
        public List<DateTime> GetSlicesDates()
        {
            if (ControlChartType != ChartTypes.History)
            {
                return null;
            }

            // Slices added while the type was Array or Radial hold a double X1 and have no date,
            // so they are skipped.
            return AnnotationsCollection.Select(x => x.X1).OfType<DateTime>().ToList();
        }

        public ObservableCollection<IAxisViewModel> XAxes { get; set; }

        private readonly ObservableCollection<IRenderableSeriesViewModel> _renderableSeriesViewModels;
        public ObservableCollection<IRenderableSeriesViewModel> RenderableSeriesViewModels
        {
            get { return _renderableSeriesViewModels; }
        }

        /// <summary>
        /// Series rebuilt from ValuesCollection; their RenderableSeries are listed first in
        /// RenderableSeriesViewModels, followed by those of AdditionalDataSeries.
        /// </summary>
        private List<DataSeriesWithTypeViewModel> DataSeries { get; set; }
        private List<DataSeriesWithTypeViewModel> AdditionalDataSeries { get; set; }

        private ObservableCollection<IAnnotationViewModel> _AnnotationsCollection;

        public ObservableCollection<IAnnotationViewModel> AnnotationsCollection
        {
            get { return _AnnotationsCollection; }
            set { Set(ref _AnnotationsCollection, value, nameof(AnnotationsCollection)); }
        }

        private ObservableCollection<IAnnotationViewModel> _VerticalSlicesCollection;

        public ObservableCollection<IAnnotationViewModel> VerticalSlicesCollection
        {
            get { return _VerticalSlicesCollection; }
            set { Set(ref _VerticalSlicesCollection, value, nameof(VerticalSlicesCollection)); }
        }

        private readonly IViewportManager _viewportManager = new DefaultViewportManager();
        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here: collections and commands exist before the setters run, AutoRangeMode
        /// is set before ControlChartType so the first axis takes it, and _removeCommand is built
        /// before the final RaiseCanExecuteChanged uses it.
        /// </summary>
        public SciChartSurfaceViewModel()
        {
            _renderableSeriesViewModels = new ObservableCollection<IRenderableSeriesViewModel>();

            ValuesCollection = new ObservableCollection<WrappedValuesViewModel>();
            // Subscribed before any item is added, so each later item gets a PropertyChanged
            // handler.
            ValuesCollection.CollectionChanged += ValuesCollection_CollectionChanged;

            XAxes = new ObservableCollection<IAxisViewModel>();
            AnnotationsCollection = new ObservableCollection<IAnnotationViewModel>();
            VerticalSlicesCollection = new ObservableCollection<IAnnotationViewModel>();
            DataSeries = new List<DataSeriesWithTypeViewModel>();
            AdditionalDataSeries = new List<DataSeriesWithTypeViewModel>();
            AddCommands();

            // Also turns PanEnabled off through the ZoomEnabled setter.
            ZoomEnabled = true;
            MouseWheelEnabled = true;
            RollOverEnabled = false;
            SelectionModifierEnabled = true;
            AutoRangeMode = AutoRange.Once;
            ControlChartType = ChartTypes.Array;

            ColorsHelperInstance = new ColorsHelper();

            // Removes every selected renderable series; enabled only while at least one is
            // selected.
            _removeCommand = new ActionCommand(
             () => _renderableSeriesViewModels.RemoveWhere(s => s.IsSelected),
             () => _renderableSeriesViewModels.Any(s => s.IsSelected));

            // Does nothing but refresh RemoveCommand's enabled state.
            _selectionChangedCommand = new ActionCommand(
            () =>
            {
                RemoveCommand.RaiseCanExecuteChanged();
            });

            // Column is the field's default, so this differs and runs ChangeRenderableSeriesType,
            // which finds no series yet and does nothing.
            SelectedSeriesType = SeriesTypes.Line;
            RemoveCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Subscribes to newly added items and unsubscribes from removed ones, then rebuilds every
        /// series. A Reset from Clear() puts nothing in OldItems, so a cleared item is unsubscribed
        /// by OnItemPropertyChanged on its next change.
        /// </summary>
        private void ValuesCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (WrappedValuesViewModel item in e.NewItems)
                {
                    item.PropertyChanged += OnItemPropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (WrappedValuesViewModel item in e.OldItems)
                {
                    item.PropertyChanged -= OnItemPropertyChanged;
                }
            }

            UpdateDataSeries();
        }

        private void OnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var item = (WrappedValuesViewModel)sender;
            if (!ValuesCollection.Contains(item))
            {
                item.PropertyChanged -= OnItemPropertyChanged;
                return;
            }

            // A new RawValue or HistoricalValues redraws; other changes on an item do not.
            if (e.PropertyName == nameof(WrappedValuesViewModel.RawValue) || e.PropertyName == nameof(WrappedValuesViewModel.HistoricalValues))
                UpdateDataSeries();
        }

        #endregion

        #region Init series

        /// <summary>
        /// Rebuilds from scratch: all three lists are emptied, so any series added through
        /// AddCommand is discarded, and the new series take their type from the current
        /// SelectedSeriesType.
        /// </summary>
        private void UpdateDataSeries()
        {
            DataSeries.Clear();
            AdditionalDataSeries.Clear();
            RenderableSeriesViewModels.Clear();

            switch (ControlChartType)
            {
                case ChartTypes.Array:
                    FillArraySeries();
                    break;
                case ChartTypes.History:
                    FillHistorySeries();
                    break;
                case ChartTypes.Radial:
                    FillRadialSeries();
                    break;
            }

            // Main series are added before additional ones, each step followed by a zoom to
            // extents.
            UpdateRenderableSeries();
            UpdateAdditionalRenderableSeries();
        }

        private void UpdateRenderableSeries()
        {
            RenderableSeriesViewModels.Clear();

            foreach (var series in DataSeries)
            {
                RenderableSeriesViewModels.Add(series.RenderableSeries);
            }

            ZoomExtents();
        }

        private void UpdateAdditionalRenderableSeries()
        {
            foreach (var series in AdditionalDataSeries)
            {
                RenderableSeriesViewModels.Add(series.RenderableSeries);
            }

            ZoomExtents();
        }

        private void FillRadialSeries()
        {
            // Radial needs exactly two inputs, the first giving X and the second Y; any other
            // count, or a null array in either, leaves the chart empty.
            if ((ValuesCollection.Count == 2) && (ValuesCollection[0].RawValue != null) && (ValuesCollection[1].RawValue != null))
            {
                var xValues = ValuesCollection[0].RawValue;
                var yValues = ValuesCollection[1].RawValue;
                // Unequal lengths are cut to the shorter: X of 5 and Y of 3 give 3 points from the
                // first three of each.
                if (xValues.Length != yValues.Length)
                {
                    var length = Math.Min(xValues.Length, yValues.Length);
                    xValues = xValues.Take(length).ToArray();
                    yValues = yValues.Take(length).ToArray();
                }

                // Radial X values come straight from input data and need not ascend, so unsorted
                // appends are allowed here.
                var dataSeries = new XyDataSeries<double, double> {AcceptsUnsortedData = true};
                dataSeries.Append(xValues, yValues);
                // Color index is 0 here, since DataSeries was just cleared.
                DataSeries.Add(new DataSeriesWithTypeViewModel(dataSeries, ControlChartType, SelectedSeriesType, ColorsHelperInstance.GetColor(DataSeries.Count), false));
            }
        }

        private void FillHistorySeries()
        {
            foreach (var item in ValuesCollection)
            {
                // Null or empty histories are skipped and take no color: with inputs [empty, A,
                // B], A gets color 0 and B color 1.
                if (item.HistoricalValues == null || item.HistoricalValues.Count == 0)
                {
                    continue;
                }

                // DateTime X values to match the DateTimeAxisViewModel built for History.
                var dataSeries = new XyDataSeries<DateTime, double>();
                dataSeries.Append(item.HistoricalValues.Select(x => x.Date), item.HistoricalValues.Select(x => x.Value));

                var seriesWithType = new DataSeriesWithTypeViewModel(dataSeries, ControlChartType, SelectedSeriesType, ColorsHelperInstance.GetColor(DataSeries.Count), false);
                seriesWithType.RenderableSeries.DataSeries.SeriesName = item.SeriesName;
                DataSeries.Add(seriesWithType);
            }
        }

        private void FillArraySeries()
        {
            foreach (var item in ValuesCollection)
            {
                if (item.RawValue == null || item.RawValue.Length == 0)
                {
                    continue;
                }

                var dataSeries = new XyDataSeries<double, double>();

                // A RawValue of {4, 7, 2} plots the points (0,4), (1,7) and (2,2).
                var xValues = Enumerable.Range(0, item.RawValue.Length).Select(x => (double)x);
                dataSeries.Append(xValues, item.RawValue);

                var seriesWithType = new DataSeriesWithTypeViewModel(dataSeries, ControlChartType, SelectedSeriesType, ColorsHelperInstance.GetColor(DataSeries.Count), false);
                seriesWithType.RenderableSeries.DataSeries.SeriesName = item.SeriesName;
                DataSeries.Add(seriesWithType);
            }
        }

        #endregion

        #region Commands

        private void AddCommands()
        {
            AddCommand = new RaiseCommand(AddCommandExecute, AddCommandCanExecute);
            // ZoomExtents, AddSlice and RemoveSlice share Clear's rule, so they are enabled only
            // while at least one renderable series exists.
            ZoomExtentsCommand = new RaiseCommand(ZoomExtentsCommandExecute, ClearCommandCanExecute);
            ClearCommand = new RaiseCommand(ClearCommandExecute, ClearCommandCanExecute);
            AddSliceCommand = new RaiseCommand(AddSliceCommandExecute, ClearCommandCanExecute);
            RemoveSliceCommand = new RaiseCommand(RemoveSliceCommandExecute, ClearCommandCanExecute);
        }

        /// <summary>
        /// param must be a boxed double for Array and Radial and a boxed DateTime for History;
        /// unboxing any other type throws InvalidCastException. The slice goes into
        /// AnnotationsCollection.
        /// </summary>
        private void AddSliceCommandExecute(object param)
        {
            var newSlice = new VerticalLineAnnotationViewModel {StyleKey = "sliceStyle"};

            switch (ControlChartType)
            {
                case ChartTypes.Array:
                case ChartTypes.Radial:
                    newSlice.X1 = (double)param;
                    break;
                case ChartTypes.History:
                    newSlice.X1 = (DateTime)param;
                    break;
            }

            AnnotationsCollection.Add(newSlice);
        }

        private void RemoveSliceCommandExecute(object param)
        {
            // Removes every selected annotation, slice or otherwise.
            AnnotationsCollection.RemoveWhere(annotation => annotation.IsSelected);
        }

        private void AddCommandExecute(object param)
        {
            // A param that is not an IDataSeries becomes null, so the factory generates a random
            // walk instead. The added series is not in DataSeries, so the next rebuild removes it.
            RenderableSeriesViewModels.Add(ViewModelsFactory.New(SelectedSeriesType, 0, param as IDataSeries));
        }

        private bool AddCommandCanExecute(object param)
        {
            return SelectedSeriesType != null;
        }

        private void ZoomExtentsCommandExecute(object param)
        {
            ZoomExtents();
        }

        private void ClearCommandExecute(object param)
        {
            // Input data stays in ValuesCollection, so the next change to an item brings the
            // series back; slices do not return.
            RenderableSeriesViewModels.Clear();
            AnnotationsCollection.Clear();
        }

        private bool ClearCommandCanExecute(object param)
        {
            return RenderableSeriesViewModels.Count > 0;
        }
        #endregion

        #region Properties
        public IViewportManager ViewportManager
        {
            get { return _viewportManager; }
        }

        public SeriesTypes SelectedSeriesType
        {
            get { return _selectedSeriesType; }
            set
            {
                // The field is written before ChangeRenderableSeriesType, which reads
                // SelectedSeriesType to pick the new type; notification is raised only when the
                // value changes.
                if (!Equals(_selectedSeriesType, value))
                {
                    _selectedSeriesType = value;
                    ChangeRenderableSeriesType();
                    OnPropertyChanged("SelectedSeriesType");
                }
            }
        }

        private RaiseCommand _addCommand;
        public RaiseCommand AddCommand
        {
            get { return _addCommand; }
            private set { _addCommand = value; }
        }

        private RaiseCommand _zoomExtentsCommand;
        public RaiseCommand ZoomExtentsCommand
        {
            get { return _zoomExtentsCommand; }
            private set { _zoomExtentsCommand = value; }
        }

        private RaiseCommand _clearCommand;
        public RaiseCommand ClearCommand
        {
            get { return _clearCommand; }
            private set { _clearCommand = value; }
        }

        private RaiseCommand _RedrawByPiecesCommand;
        public RaiseCommand RedrawByPiecesCommand
        {
            get { return _RedrawByPiecesCommand; }
            private set { _RedrawByPiecesCommand = value; }
        }

        private RaiseCommand _StopRedrawByPiecesCommand;
        public RaiseCommand StopRedrawByPiecesCommand
        {
            get { return _StopRedrawByPiecesCommand; }
            private set { _StopRedrawByPiecesCommand = value; }
        }

        private RaiseCommand _PlayPauseRedrawByPiecesCommand;
        public RaiseCommand PlayPauseRedrawByPiecesCommand
        {
            get { return _PlayPauseRedrawByPiecesCommand; }
            private set { _PlayPauseRedrawByPiecesCommand = value; }
        }

        private readonly ActionCommand _removeCommand;
        public ActionCommand RemoveCommand
        {
            get { return _removeCommand; }
        }

        private readonly ActionCommand _selectionChangedCommand;
        public ActionCommand SelectionChangedCommand
        {
            get { return _selectionChangedCommand; }
        }

        public RaiseCommand AddSliceCommand { get; internal set; }
        public RaiseCommand RemoveSliceCommand { get; internal set; }
        public ObservableCollection<WrappedValuesViewModel> ValuesCollection { get; set; }
        #endregion

        private bool _running = false;

        private void ChangeRenderableSeriesType()
        {
            // Only the first selected series is retyped; any other selected series keeps its type.
            var selected = RenderableSeriesViewModels.FirstOrDefault(s => s.IsSelected);
            if (selected != null)
            {
                var index = RenderableSeriesViewModels.IndexOf(selected);
                // Replacing in place keeps the series' position and its data series; selection is
                // then restored on the new view model.
                RenderableSeriesViewModels[index] = ViewModelsFactory.New(SelectedSeriesType, 0, RenderableSeriesViewModels[index].DataSeries);
                RenderableSeriesViewModels[index].IsSelected = true;
                ZoomExtents();
            }
        }

        private void ZoomExtents()
        {
            // The zoom is queued through the viewport manager's BeginInvoke rather than run
            // inline.
            ViewportManager.BeginInvoke(() =>
            {
                ViewportManager.ZoomExtents();
            });
        }
    }
}
