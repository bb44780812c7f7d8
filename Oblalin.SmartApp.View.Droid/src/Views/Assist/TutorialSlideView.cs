/*
 * Hosts a swipeable tutorial: a ViewPager gets one TutorialScreenFragment per page item from the
 * view model, and a circle indicator follows the pages. If app setup has not finished initializing
 * when this activity is created, it first schedules a relaunch of the app and kills the process.
 * Because of that, base.OnCreate is guarded. Back handling closes the view model and plays the
 * back transition.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Transitions;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Support.V4.View;
using Oblalin.SmartApp.View.Droid.Views.Paging;
using Android.Content.PM;
using Android.Views;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Oblalin.SmartApp.Core.Services.Tutorials;
using Oblalin.SmartApp.View.Droid.Controls;
namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
    [Activity(
        Theme = "@style/MaterialTheme",
        Label = "TutorialSlideView",
        Name = "oblalin.smartapp.view.droid.views.assist.TutorialSlideView",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize
    )]
    public class TutorialSlideView : MvxFragmentActivity
    {
        public new TutorialSlideViewModel ViewModel
        {
            get { return (TutorialSlideViewModel)base.ViewModel; }
        }

        /// <summary>
        /// Unlike the other assist screens, this derives from MvxFragmentActivity so the pager can
        /// use SupportFragmentManager.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            // The restart check comes before base.OnCreate, so the view model setup never runs on
            // an uninitialized app in the normal path.
            if(!Setup.SetupFinishedInitialization)
            {
                RestartApplication();
            }

            try
            {
                base.OnCreate(bundle);
            }
            catch (System.Exception)
            {
                //Necessary because the "RestartApplication();"-method does not offcially "exit" the app
                //Instead it uses the Java-Exit() method, and because of this there
                //will be a "failstack" that needs to be ignored after we **HAVE** resarted the app...
            }

            RequestWindowFeature(WindowFeatures.NoTitle);

			SetContentView(Resource.Layout.TutorialView);
			RequestedOrientation = ScreenOrientation.Portrait;

			var titleImageView = FindViewById<ImageView>(Resource.Id.TitleTextImageView);
			titleImageView.SetImageResource(Resource.Drawable.tutorial_screen_header);

			// The set contains no bindings, so Apply only finalizes an empty binding set.
			var bindingSet = this.CreateBindingSet<TutorialSlideView, TutorialSlideViewModel>();
			bindingSet.Apply();

			// Each page item becomes both the fragment's title source and its view model.
			// TutorialScreenFragment casts it back to TutorialPageItem.
			var fragments = ViewModel.TutorialPages.Select((ITutorialPageItem p) => new MvxViewPagerFragmentAdapter.FragmentInfo
			{
                FragmentType = typeof(TutorialScreenFragment),
                Title = ((TutorialPageItem)p).TitleText,
                ViewModel = (TutorialPageItem)p
            });

			var pager = FindViewById<ViewPager>(Resource.Id.viewpager);

			pager.Adapter = new MvxViewPagerFragmentAdapter(this, SupportFragmentManager, fragments);

			// Workaround to prevent movements falling between two pages when using fast movement
			pager.OffscreenPageLimit = 14;

            // The indicator is attached only after the adapter is set, so it can read the page
            // count from the pager.
            FindViewById<CirclePageIndicator>(Resource.Id.indicator).SetViewPager(pager);

			var backButton = FindViewById<ImageButton>(Resource.Id.BackButton);
			backButton.Click += (o, e) =>
			{
				OnBackPressed();
			};
		}

		public override void OnBackPressed()
		{
			base.OnBackPressed();
			ViewModel.CloseCommand.Execute();
			TransitionHelper.OverrideBackTransition(this);
		}

		/// <summary>
		/// The app's launch intent is wrapped in a pending intent with request code 100.
		/// CancelCurrent replaces any earlier one with that code, and an RTC alarm fires it 1000 ms
		/// from now. FinishAffinity closes this task's activities, and Exit(0) ends the process, so
		/// only the alarm brings the app back.
		/// </summary>
		private void RestartApplication()
        {
            var intent = PackageManager.GetLaunchIntentForPackage(PackageName);
            var pendingIntent = PendingIntent.GetActivity(this, 100, intent, PendingIntentFlags.CancelCurrent);
            var alarmMan = (AlarmManager)GetSystemService(Context.AlarmService);
            alarmMan.Set(AlarmType.Rtc, Java.Lang.JavaSystem.CurrentTimeMillis() + 1000, pendingIntent);
            FinishAffinity();
            Java.Lang.JavaSystem.Exit(0);
        }
    }
}
