// Stand-in for MvvmCross's IMvxBindingContext: the data context that bindings read from, and the bindings made on it.
using System;
using MvvmCross.Base;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext : IMvxDataConsumer
    {
        void RegisterBinding(IDisposable binding);

        void ClearAllBindings();
    }
}
