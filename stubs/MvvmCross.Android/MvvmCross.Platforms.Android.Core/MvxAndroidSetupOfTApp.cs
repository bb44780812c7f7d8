// Stand-in for MvvmCross's MvxAndroidSetup<TApplication>: the setup whose App is a new TApp.
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup<TApp> : MvxAndroidSetup
        where TApp : MvxApplication, new()
    {
        protected override MvxApplication CreateApp() => new TApp();
    }
}
