// Stand-in for MvvmCross's IMvxAsyncCommand: a command whose run can be awaited.
using System.Threading.Tasks;

namespace MvvmCross.Commands
{
    public interface IMvxAsyncCommand : IMvxCommand
    {
        Task ExecuteAsync(object parameter = null);
    }
}
