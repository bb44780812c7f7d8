// Stand-in for MvvmCross's IMvxViewModelLoader: creates a view model of a given type.
using System;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(Type viewModelType);
    }
}
