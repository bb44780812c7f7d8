/*
 * Runs the guided connection screen, where a spinner image is shown and animated while the view
 * model's ShouldShowSpinner is true and hidden otherwise. The binding set in OnCreate drives
 * IsAnimatingSpin, which starts or stops the animation and sets visibility on each assignment.
 * Back closes the screen only when the view model allows a back button. OnResume reports the
 * screen to tracking.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views.Animations;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Start;
using MvvmCross.Binding.BindingContext;
using Orientation = Android.Widget.Orientation;
using WindowFeatures = Android.Views.WindowFeatures;

namespace Oblalin.SmartApp.View.Droid.Views.Start
{
    [Activity(Label = "GuidedConnectView", Theme = "@style/MaterialTheme")]
    public class GuidedConnectView : BaseActivity
    {
        ImageView imageViewSearching;
        bool isAnimatingSpin;

        public new GuidedConnectViewModel ViewModel => (GuidedConnectViewModel)base.ViewModel;

        public bool IsAnimatingSpin {
            get { return isAnimatingSpin; }
            set {
                // The field is updated before the animation changes, so a getter called during the
                // change already sees the new value.
                isAnimatingSpin = value;
                if (value)
                    StartSpinAnimation();
                else
                    StopSpinAnimation();
            }
        }

        public override void OnBackPressed()
        {
            // Without a back button, the back key does nothing. When closing, no back transition
            // is applied, unlike the onboarding screens.
            if (ViewModel.ShouldShowBackButton) 
            {
                base.OnBackPressed();
                ViewModel.CloseCommand.Execute();
            }
        }

        protected override void OnCreate(Bundle savedInstance)
        {
            base.OnCreate(savedInstance);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.GuidedConnectLayout);

            RequestedOrientation = ScreenOrientation.Portrait;
            // Assigned before the binding is applied, since the property setter touches this view.
            imageViewSearching = FindViewById<ImageView>(Resource.Id.imageSpinner);

            var bindingSet = this.CreateBindingSet<GuidedConnectView, GuidedConnectViewModel>();
            bindingSet.Bind(this).For(v => v.IsAnimatingSpin).To(vm => vm.ShouldShowSpinner);
            bindingSet.Apply();
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.TrackView();
        }

        void StopSpinAnimation()
        {
            imageViewSearching.ClearAnimation();
            // Invisible keeps the spinner's layout space, so the surrounding views do not shift
            // when it hides.
            imageViewSearching.Visibility = Android.Views.ViewStates.Invisible;
        }

        void StartSpinAnimation()
        {
            // The animation is loaded fresh on each start, so restarting it does not reuse an
            // earlier instance.
            var rotationAnimation = AnimationUtils.LoadAnimation(ApplicationContext, Resource.Animation.IndeterminateHorizontalProgress);
            imageViewSearching.Visibility = Android.Views.ViewStates.Visible;
            imageViewSearching.DrawingCacheEnabled = true;
            imageViewSearching.StartAnimation(rotationAnimation);
        }
    }
}
