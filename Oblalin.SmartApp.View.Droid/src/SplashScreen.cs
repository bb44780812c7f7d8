/*
 * Launcher activity that shows the splash layout in portrait while MvvmCross starts up. NoHistory
 * keeps it off the back stack. When it is launched into a task it does not root, it finishes
 * unless the intent flags are exactly NewTask.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;

namespace Oblalin.SmartApp.View.Droid
{
    [MvxActivityPresentation]
    [Activity(MainLauncher = true, Theme = "@style/Splash", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen() 
            : base(Resource.Layout.SplashScreen)
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // having a SplashScreen prevents the app of closing properly
            if (!IsTaskRoot) 
            {
                // Whenever the activity is not the task root, it finishes unless the flags equal
                // exactly NewTask. For example, NewTask | BroughtToFront finishes it at the second
                // check.
                if (Intent.Flags == (ActivityFlags.NewTask | ActivityFlags.BroughtToFront | ActivityFlags.ResetTaskIfNeeded)) 
                {
                    Finish();
                    return;
                }

                if (Intent.Flags != ActivityFlags.NewTask) 
                    Finish();
            }
        }
    }
}
