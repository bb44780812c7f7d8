// Stand-in for MvvmCross's MvxInteraction<T>: Raise passes the request to the Requested handlers.
using System;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public class MvxInteraction<T> : IMvxInteraction<T>
    {
        public event EventHandler<MvxValueEventArgs<T>> Requested;

        public void Raise(T request)
        {
            Requested?.Invoke(this, new MvxValueEventArgs<T>(request));
        }
    }
}
