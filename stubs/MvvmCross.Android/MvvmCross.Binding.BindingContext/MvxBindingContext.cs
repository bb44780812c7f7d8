// Stand-in for MvvmCross's MvxBindingContext: holds the data context and the bindings made on it; clearing or disposing stops them.
using System;
using System.Collections.Generic;

namespace MvvmCross.Binding.BindingContext
{
    public class MvxBindingContext : IMvxBindingContext, IDisposable
    {
        private readonly List<IDisposable> bindings = new List<IDisposable>();

        public MvxBindingContext()
        {
        }

        public MvxBindingContext(object dataContext)
        {
            DataContext = dataContext;
        }

        /// <summary>
        /// Setting this only stores it; MvvmCross's context also raises DataContextChanged and
        /// passes the new value to its bindings.
        /// </summary>
        public object DataContext { get; set; }

        public void RegisterBinding(IDisposable binding)
        {
            lock (bindings)
            {
                bindings.Add(binding);
            }
        }

        public void ClearAllBindings()
        {
            IDisposable[] cleared;
            lock (bindings)
            {
                cleared = bindings.ToArray();
                bindings.Clear();
            }

            foreach (var binding in cleared)
            {
                binding.Dispose();
            }
        }

        public void Dispose()
        {
            ClearAllBindings();
        }
    }
}
