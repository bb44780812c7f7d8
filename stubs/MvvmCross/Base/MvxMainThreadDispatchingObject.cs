// Stand-in for MvvmCross's MvxMainThreadDispatchingObject: hands work to the registered main-thread dispatcher, or runs it inline when there is none.
using System;

namespace MvvmCross.Base
{
    public abstract class MvxMainThreadDispatchingObject
    {
        protected IMvxMainThreadAsyncDispatcher AsyncDispatcher => Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>();

        public void InvokeOnMainThread(Action action, bool maskExceptions = true)
        {
            if (Mvx.IoCProvider.TryResolve(out IMvxMainThreadAsyncDispatcher dispatcher))
            {
                dispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);
                return;
            }

            try
            {
                action();
            }
            catch (Exception exception) when (maskExceptions)
            {
                Console.Error.WriteLine(exception);
            }
        }
    }
}
