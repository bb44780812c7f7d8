// Stand-in for MvvmCross's IMvxMainThreadAsyncDispatcher: runs an action on the UI thread (the Android side implements it).
using System;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    public interface IMvxMainThreadAsyncDispatcher
    {
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);
    }
}
