// Stand-in for MvvmCross's IMvxAppStart: shows the app's first view model.
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    public interface IMvxAppStart
    {
        Task Start();
    }
}
