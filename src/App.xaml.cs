using System.Windows;

namespace SciChartSimpleControl
{
    public partial class App : Application
    {
    }
}
