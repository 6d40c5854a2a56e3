/*
 * Hosts the chart user control and forwards showing data, clearing data and switching chart type
 * to it. When the window loads it selects the Array chart type and shows one sample value. That
 * value holds four timestamped points taken two to five minutes before the current time and a raw
 * array of four numbers.
 */
using System.Collections.Generic;
using System.Windows;
using SciChartSimpleControl.SciChartSurfaceControl.Model;
using SciChartSimpleControl.SciChartSurfaceControl.ViewModel;

namespace SciChartSimpleControl
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow 
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        public void ShowData(WrappedValuesViewModel data)
        {
            SciChartSimpleUserControlInstance.ShowData(data);
        }

        public void ClearData()
        {
            SciChartSimpleUserControlInstance.ClearData();
        }
      
        public void ChangeChartType(ChartTypes newType)
        {
            SciChartSimpleUserControlInstance.ChangeChartType(newType);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The chart type is chosen before the sample data is added to the control.
            ChangeChartType(ChartTypes.Array);
            // Each timestamp reads DateTime.Now separately, so the gaps are about one minute but
            // not exactly.
            var historyData = new List<DateTimeDoubleValue>();
            historyData.Add(new DateTimeDoubleValue(System.DateTime.Now.AddMinutes(-5), 2));
            historyData.Add(new DateTimeDoubleValue(System.DateTime.Now.AddMinutes(-4), 5));
            historyData.Add(new DateTimeDoubleValue(System.DateTime.Now.AddMinutes(-3), 1));
            historyData.Add(new DateTimeDoubleValue(System.DateTime.Now.AddMinutes(-2), 4));
            double[] rawData = {1, 3, 2, 5 };
            var dataWrap = new WrappedValuesViewModel()
            {
                HistoricalValues = historyData,
                RawValue = rawData
            };
            ShowData(dataWrap);
        }
    }
}
