using System;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChartSimpleControl.SciChartSurfaceControl.Model;
using TikFramework.ViewModel;

namespace SciChartSimpleControl.SciChartSurfaceControl.ViewModel
{
    using System.Windows.Media;

    /// <summary>
    /// View model для отображения серий данных
    /// </summary>
    class DataSeriesWithTypeViewModel : BaseViewModel
    {
        /// <summary>
        /// Инициализирует новый экземпляр <see cref="DataSeriesWithTypeViewModel"/> класса.
        /// </summary>
        /// <param name="dataseries">Данные для отображения</param>
        /// <param name="chartType">Тип графика</param>
        /// <param name="seriesType">Тип отображеня серии</param>
        /// <param name="partial">Создавать ли только отображение видимых данных</param>
        public DataSeriesWithTypeViewModel(IDataSeries dataseries, ChartTypes chartType, SeriesTypes seriesType, Color stroke, bool partial = false)
        {
            // Fields are assigned before PrepareRenderableSeries, which reads all of them.
            DataSeries = dataseries;
            ChartType = chartType;
            SeriesType = seriesType;
            Stroke = stroke;
            PrepareRenderableSeries(partial);
        }

        /// <summary>
        /// Данные для отображения
        /// </summary>
        public IDataSeries DataSeries;

        /// <summary>
        /// Тип отображеня серии
        /// </summary>
        public SeriesTypes SeriesType;
      
        /// <summary>
        /// Тип графика
        /// </summary>
        public ChartTypes ChartType;

        public Color Stroke;
    
        /// <summary>
        /// Данные для вывода на график
        /// </summary>
        private IRenderableSeriesViewModel _RenderableSeries;
        
        /// <summary>
        /// Данные для вывода на график
        /// </summary>
        public IRenderableSeriesViewModel RenderableSeries
        {
            get { return _RenderableSeries; } 
            set { Set(ref _RenderableSeries, value, () => RenderableSeries); }
        }

        /// <summary>
        /// Подготовка данных для отображения
        /// </summary>
        /// <param name="partial">Создавать ли только отображение видимых данных</param>
        public void PrepareRenderableSeries(bool partial)
        {   
            if (DataSeries == null)
            {
                return;
            }
            // When partial is set, the renderable series is built on a new empty series of the
            // matching type, not on DataSeries. It is created in the same way in both branches and
            // gets the same Stroke.
            if (partial)
            {
                RenderableSeries = ViewModelsFactory.New(SeriesType, 0, GetCutSeriesCopy());
                RenderableSeries.Stroke = Stroke;
            }
            else
            {
                RenderableSeries = ViewModelsFactory.New(SeriesType, 0, DataSeries);
                RenderableSeries.Stroke = Stroke;
            }
        }

        /// <summary>
        /// Создаёт пустую серию данных, подходящую по типу к типу графика.
        /// </summary>
        /// <returns>Пустая серия данных</returns>
        public IDataSeries GetCutSeriesCopy()
        {
            IDataSeries resultSeries;
            if (ChartType == ChartTypes.History)
            {
                resultSeries = new XyDataSeries<DateTime, double>();
            }
            else
            {
                resultSeries = new XyDataSeries<double, double>();
                // The unsorted-data flag is copied only for double-X series; the DateTime series
                // keeps the library default.
                resultSeries.AcceptsUnsortedData = DataSeries.AcceptsUnsortedData;
            }
            return resultSeries;
        }
    }
}
