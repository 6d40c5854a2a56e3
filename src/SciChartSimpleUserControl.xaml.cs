/*
 * Wraps the chart surface view and takes its view model once the XAML is loaded. Shown data is
 * appended to the view model's ValuesCollection, and clearing empties that collection. Changing
 * the chart type only sets ControlChartType on the view model.
 */
using System.Windows.Controls;
using SciChart.Charting.Visuals;
using SciChartSimpleControl.SciChartSurfaceControl.ViewModel;

namespace SciChartSimpleControl
{
    /// <summary>
    /// Логика взаимодействия для SciChartSimpleUserControl.xaml
    /// </summary>
    public partial class SciChartSimpleUserControl : UserControl
    {
        public SciChartSimpleUserControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the named surface view whose view
            // model is read here.
            SciChartSurfaceViewModelInstance = SciChartSurfaceViewInstance.ViewModel;
        }

        public void ChangeChartType(ChartTypes newType)
        {
            SciChartSurfaceViewModelInstance.ControlChartType = newType;
        }

        public void ShowData(WrappedValuesViewModel data)
        {
            // A null value is ignored rather than added to the collection.
            if (data != null)
            {
                SciChartSurfaceViewModelInstance.ValuesCollection.Add(data);
            }
        }

        public void ClearData()
        {
            SciChartSurfaceViewModelInstance.ValuesCollection.Clear();
        }

        public SciChartSurfaceViewModel SciChartSurfaceViewModelInstance { get; private set; }
    }
}
