/*
 * OnCreate hides the title, inflates RefitDonePage and locks portrait. Back finishes as usual and
 * then runs the page item's done command, with no transition override and no tracking on resume.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Oblalin.SmartApp.Core.ViewModels.Start;

namespace Oblalin.SmartApp.View.Droid.Views.Start
{
    /// <summary>
    /// Refit-done page shown after the refit notice; its done button closes it.
    /// </summary>
    [Activity(Label = "RefitDonePageView", Theme = "@style/MaterialTheme")]
    public class RefitDonePageView : BaseActivity
    {
        /// <summary>
        /// The view model must be a RefitDonePageItem, or this cast throws.
        /// </summary>
        public new RefitDonePageItem ViewModel => (RefitDonePageItem)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.RefitDonePage);

            RequestedOrientation = ScreenOrientation.Portrait;
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            ViewModel.DoneCommand.Execute();
        }
    }
}
