/*
 * Serves as an entry activity with no layout of its own. It derives from MvxActivity rather than
 * BaseActivity, and on creation it immediately runs the view model's GoToNextViewCommand. Back is
 * ignored.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Oblalin.SmartApp.Core.ViewModels.Start;
using MvvmCross.Platforms.Android.Views;

namespace Oblalin.SmartApp.View.Droid.Views.Start
{
    /// <summary>
    /// The Name fixes the Java class name Android uses for this activity.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Name = "com.callano.bahasmart.StartView")]
    public class StartView : MvxActivity
    {
        public new StartViewModel ViewModel => (StartViewModel)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestedOrientation = ScreenOrientation.Portrait;
            // Navigation happens straight after creation, so this activity never shows content of
            // its own.
            ViewModel.GoToNextViewCommand.Execute();
        }

        public override void OnBackPressed()
        {
            // Nothing happens here.
        }
    }
}
