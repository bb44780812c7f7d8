// Stand-in for MvvmCross's MvxAsyncCommand: runs an async body, ignores Execute while a run is going, and writes a failed run to Console.Error.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MvvmCross.Commands
{
    public class MvxAsyncCommand : IMvxAsyncCommand
    {
        private readonly Func<Task> execute;
        private int running;

        public MvxAsyncCommand(Func<Task> execute)
        {
            this.execute = execute;
        }

        /// <summary>
        /// Never raised in this stub, unlike MvvmCross, which raises it when a run starts and ends
        /// so bound controls update.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return Volatile.Read(ref running) == 0;
        }

        public async void Execute(object parameter)
        {
            try
            {
                await ExecuteAsync(parameter);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception);
            }
        }

        public void Execute()
        {
            Execute(null);
        }

        public async Task ExecuteAsync(object parameter = null)
        {
            if (Interlocked.Exchange(ref running, 1) == 1)
            {
                return;
            }

            try
            {
                await execute();
            }
            finally
            {
                Volatile.Write(ref running, 0);
            }
        }
    }
}
