// Stand-in for MvvmCross's MvxAndroidApplication<TMvxAndroidSetup, TApplication>: an application that makes a new TSetup the app's setup when it is created.
using System;
using Android.App;
using Android.Runtime;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    public abstract class MvxAndroidApplication<TSetup, TApp> : Application
        where TSetup : MvxAndroidSetup<TApp>, new()
        where TApp : MvxApplication, new()
    {
        protected MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            MvxAndroidSetupSingleton.Register(new TSetup(), this);
        }
    }
}
