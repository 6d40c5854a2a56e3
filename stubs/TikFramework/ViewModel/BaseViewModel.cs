// Stand-in for TikFramework's BaseViewModel, which no registry serves: only what the project calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace TikFramework.ViewModel
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged when a property set through Set changes.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged under the given name, if the value changed.
        /// </summary>
        protected void Set<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// As Set with a name, the name taken from the property that the expression reads.
        /// </summary>
        protected void Set<T>(ref T field, T value, Expression<Func<T>> property)
        {
            Set(ref field, value, ((MemberExpression)property.Body).Member.Name);
        }
    }
}
