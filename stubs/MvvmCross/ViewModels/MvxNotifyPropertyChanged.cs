// Stand-in for MvvmCross's MvxNotifyPropertyChanged: raises PropertyChanged for a named property, a property expression or all properties.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        public void RaisePropertyChanged(string propertyName)
        {
            // Raised on the calling thread in this stub, while MvvmCross by default raises it on
            // the main thread.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
