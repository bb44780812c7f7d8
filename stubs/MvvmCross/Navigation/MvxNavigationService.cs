// Stand-in for MvvmCross's MvxNavigationService: creates the view model, runs Prepare and Initialize, and hands it to the presenter registered at the time of the call.
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxIoCProvider iocProvider;
        private readonly IMvxViewModelLoader viewModelLoader;

        public MvxNavigationService(IMvxIoCProvider iocProvider, IMvxViewModelLoader viewModelLoader)
        {
            this.iocProvider = iocProvider;
            this.viewModelLoader = viewModelLoader;
        }

        public async Task Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            var viewModel = viewModelLoader.LoadViewModel(typeof(TViewModel));
            viewModel.Prepare();
            await Show(viewModel, presentationBundle);
        }

        public async Task Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
        {
            var viewModel = (IMvxViewModel<TParameter>)viewModelLoader.LoadViewModel(typeof(TViewModel));
            viewModel.Prepare(param);
            await Show(viewModel, presentationBundle);
        }

        public Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
        {
            return iocProvider.Resolve<IMvxViewPresenter>().Close(viewModel);
        }

        private async Task Show(IMvxViewModel viewModel, IMvxBundle presentationBundle)
        {
            // This stub waits for Initialize to finish before showing the view, while MvvmCross
            // starts Initialize and shows the view without waiting.
            await viewModel.Initialize();
            var request = new MvxViewModelInstanceRequest(viewModel) { PresentationValues = presentationBundle?.Data };
            await iocProvider.Resolve<IMvxViewPresenter>().Show(request);
        }
    }
}
