// Stand-in for MvvmCross's MvxCommand: runs an action, ignoring the command parameter.
using System;

namespace MvvmCross.Commands
{
    public class MvxCommand : MvxCommand<object>
    {
        public MvxCommand(Action execute)
            : base(_ => execute())
        {
        }
    }
}
