// Stand-in for MvvmCross's MvxViewModelLoader: builds the view model through the IoC container, resolving its constructor parameters.
using System;
using MvvmCross.IoC;

namespace MvvmCross.ViewModels
{
    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        private readonly IMvxIoCProvider iocProvider;

        public MvxViewModelLoader(IMvxIoCProvider iocProvider)
        {
            this.iocProvider = iocProvider;
        }

        public IMvxViewModel LoadViewModel(Type viewModelType)
        {
            return (IMvxViewModel)iocProvider.IoCConstruct(viewModelType);
        }
    }
}
