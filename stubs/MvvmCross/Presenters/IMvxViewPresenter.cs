// Stand-in for MvvmCross's IMvxViewPresenter: shows and closes the view of a view model (the Android side implements it).
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    public interface IMvxViewPresenter
    {
        Task<bool> Show(MvxViewModelRequest request);

        Task<bool> Close(IMvxViewModel viewModel);
    }
}
