// Stand-in for MvvmCross's MvxAndroidMainThreadDispatcher: runs an action on the Android stand-in's main loop, at once when already on it.
using System;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.Platforms.Android.Views
{
    public class MvxAndroidMainThreadDispatcher : IMvxMainThreadAsyncDispatcher
    {
        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            void Run()
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception exception) when (maskExceptions)
                {
                    Console.Error.WriteLine(exception);
                    done.SetResult(false);
                }
                catch (Exception exception)
                {
                    done.SetException(exception);
                }
            }

            if (global::Android.Host.IsMainThread)
            {
                Run();
            }
            else
            {
                global::Android.Host.Post(Run);
            }

            return done.Task;
        }
    }
}
