/*
 * Shows the daily check screen in portrait with a fixed header image, and fades each side's volume
 * indicator while that side's summary reports muted volume. In OnCreate, an MvvmCross binding set
 * pushes the two VolumeMuted values from the view model into the muted properties. Their setters
 * only change the alpha of views that were looked up earlier in the same method. Going back closes
 * the view model and plays the back transition, and each resume reports the view to tracking.
 */
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Transitions;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
	[Activity(
		Theme = "@style/MaterialTheme",
		Label = "Daily Check",
		Name = "oblalin.smartapp.view.droid.views.assist.DailyCheckView"
	)]
	public class DailyCheckView : BaseActivity
	{
		/// <summary>
		/// These are looked up in OnCreate before the binding set is applied. The muted setters
		/// dereference these fields, so the lookups must stay ahead of Apply.
		/// </summary>
		private Android.Views.View FirstSideVolumeView;
		private Android.Views.View SecondSideVolumeView;

		public new DailyCheckViewModel ViewModel
		{
			get { return (DailyCheckViewModel)base.ViewModel; }
		}

		/// <summary>
		/// The getter reads straight from the view model. The setter only fades the view: true
		/// gives 0.2 alpha, and false restores full opacity.
		/// </summary>
		public bool FirstSummaryViewVolumeMuted
		{
			get { return ViewModel.SummarySideFirst.VolumeMuted; }
			set { FirstSideVolumeView.Alpha = value ? .2f : 1; }
		}

		public bool SecondSummaryViewVolumeMuted
		{
			get { return ViewModel.SummarySideSecond.VolumeMuted; }
			set { SecondSideVolumeView.Alpha = value ? .2f : 1; }
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			RequestWindowFeature(WindowFeatures.NoTitle);

			SetContentView(Resource.Layout.DailyCheckView);
			RequestedOrientation = ScreenOrientation.Portrait;

		    var titleImageView = FindViewById<ImageView>(Resource.Id.TitleTextImageView);
		    titleImageView.SetImageResource(Resource.Drawable.dailycheck_screen_header);

		    var backButton = FindViewById<ImageButton>(Resource.Id.BackButton);
            backButton.Click += (o, e) =>
            {
                OnBackPressed();
            };

		    // This must run before bindingSet.Apply(), because applying the bindings can call the
		    // muted setters right away.
		    FirstSideVolumeView = FindViewById(Resource.Id.FirstSideVolume);
		    SecondSideVolumeView = FindViewById(Resource.Id.SecondSideVolume);

			var bindingSet = this.CreateBindingSet<DailyCheckView, DailyCheckViewModel>();
			bindingSet.Bind(this).For(c => c.FirstSummaryViewVolumeMuted).To(vm => vm.SummarySideFirst.VolumeMuted);
			bindingSet.Bind(this).For(c => c.SecondSummaryViewVolumeMuted).To(vm => vm.SummarySideSecond.VolumeMuted);
			bindingSet.Apply();
		}

		/// <summary>
		/// Base handling runs first, then the view model's close command, then the transition
		/// override. The back button reaches this same path.
		/// </summary>
		public override void OnBackPressed()
		{
			base.OnBackPressed();
			ViewModel.CloseCommand.Execute();
			TransitionHelper.OverrideBackTransition(this);
		}

		protected override void OnResume()
		{
			base.OnResume();
			ViewModel.TrackView();
		}
	}
}
