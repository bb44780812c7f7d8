// Stand-in for MvvmCross's MvxCommand<T>: runs an action with the command parameter.
using System;

namespace MvvmCross.Commands
{
    public class MvxCommand<T> : IMvxCommand
    {
        private readonly Action<T> execute;

        public MvxCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always true here, since this stub takes no canExecute function, unlike MvvmCross's
        /// MvxCommand&lt;T&gt;.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter == null ? default : (T)parameter);
        }

        public void Execute()
        {
            Execute(null);
        }
    }
}
