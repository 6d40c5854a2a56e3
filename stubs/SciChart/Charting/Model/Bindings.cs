// Stand-in for the charting library's MVVM binding markup extensions, which no registry serves.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// Binds a surface property to the view-model collection at the given path of the DataContext.
    /// </summary>
    public abstract class CollectionBinding : MarkupExtension
    {
        private readonly string _path;

        protected CollectionBinding(string path)
        {
            _path = path;
        }

        protected virtual IValueConverter Converter
        {
            get { return null; }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new Binding(_path) { Converter = Converter }.ProvideValue(serviceProvider);
        }
    }

    /// <summary>
    /// Hands the series view models to the surface as they are.
    /// </summary>
    public class SeriesBinding : CollectionBinding
    {
        public SeriesBinding(string path)
            : base(path)
        {
        }
    }

    /// <summary>
    /// Hands the annotation view models to the surface as they are.
    /// </summary>
    public class AnnotationsBinding : CollectionBinding
    {
        public AnnotationsBinding(string path)
            : base(path)
        {
        }
    }

    /// <summary>
    /// Turns the axis view models into axes that follow the collection's changes.
    /// </summary>
    public class AxesBinding : CollectionBinding, IValueConverter
    {
        public AxesBinding(string path)
            : base(path)
        {
        }

        protected override IValueConverter Converter
        {
            get { return this; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new AxisCollection((ObservableCollection<IAxisViewModel>)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
