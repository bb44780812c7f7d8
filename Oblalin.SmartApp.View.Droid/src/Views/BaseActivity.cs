using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Java.Lang;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Views;
using Exception = System.Exception;
using Object = Java.Lang.Object;

namespace Oblalin.SmartApp.View.Droid.Views
{
    /// <summary>
    /// Contains the base functionality for activities.
    /// </summary>
    public class BaseActivity : MvxActivity
    {
        /// <summary>
        /// Called when the activity is starting.
        /// </summary>
        /// <param name="savedInstanceState">Saved instance state.</param>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Opening a screen before Setup has finished, such as after the process was recreated,
            // starts a full restart; base.OnCreate still runs afterwards.
            if (!Setup.SetupFinishedInitialization)
            {
                RestartApplication();
            }

            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Restarts the application.
        /// </summary>
        private void RestartApplication()
        {
            Intent intent = this.PackageManager.GetLaunchIntentForPackage(this.PackageName);
            // CancelCurrent replaces any earlier pending intent with request code 100, so repeated
            // restarts schedule only one launch.
            PendingIntent pendingIntent = PendingIntent.GetActivity(this, 100, intent, PendingIntentFlags.CancelCurrent);
            AlarmManager alarmManager;
            alarmManager = (AlarmManager)this.GetSystemService(Context.AlarmService);
            // The launch is scheduled one second after now on wall-clock time; the process is
            // killed right after, so the alarm is what starts the app again.
            alarmManager.Set(AlarmType.Rtc, JavaSystem.CurrentTimeMillis() + 1000, pendingIntent);

            // For the application to not look like it is restarting for > 1 second, everything must be closed.
            FinishAffinity();

            // Clears everything from memory.
            JavaSystem.Exit(0);
        }
    }
}
