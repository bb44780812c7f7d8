// Stand-in for MvvmCross's IMvxViewModel: the steps the navigation service runs on a new view model.
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModel
    {
        void Prepare();

        Task Initialize();
    }
}
