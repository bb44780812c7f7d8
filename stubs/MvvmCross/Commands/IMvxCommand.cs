// Stand-in for MvvmCross's IMvxCommand: an ICommand that can also be run without a parameter.
using System.Windows.Input;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void Execute();
    }
}
