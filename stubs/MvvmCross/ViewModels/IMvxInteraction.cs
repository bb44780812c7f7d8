// Stand-in for MvvmCross's IMvxInteraction<T>: a request from a view model that its view answers.
using System;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public interface IMvxInteraction<T>
    {
        event EventHandler<MvxValueEventArgs<T>> Requested;
    }
}
