// Stand-in for TikFramework's BaseControl, which no registry serves: only what the project calls.
using System.Windows.Controls;

namespace TikFramework.View
{
    /// <summary>
    /// A user control that creates its view model and keeps it as its DataContext.
    /// </summary>
    public class BaseControl<TViewModel> : UserControl
        where TViewModel : new()
    {
        public BaseControl()
        {
            ViewModel = new TViewModel();
        }

        public TViewModel ViewModel
        {
            get { return (TViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
