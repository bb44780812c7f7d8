/*
 * Runs the device search screen. It spins an image while the view model detects or pairs, and
 * makes sure Bluetooth and fine-location permission are in place before the scan starts. OnCreate
 * binds the spin to the view model and passes it the privileged-permission flag. It then either
 * starts scanning at once or first asks for Bluetooth and location. The permission answer comes
 * back through OnRequestPermissionsResult, which scans, shows a rationale dialog, or offers the
 * app settings. Back is ignored, and OnDestroy clears the view model.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Oblalin.SmartApp.View.Droid.Services;
using MvvmCross.Binding.BindingContext;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Orientation = Android.Widget.Orientation;
using WindowFeatures = Android.Views.WindowFeatures;

namespace Oblalin.SmartApp.View.Droid.Views.Start
{
    [Activity(Label = "DetectView", Theme = "@style/MaterialTheme")]
    public class DetectView : BaseActivity
    {
        /// <summary>
        /// Assigned in OnCreate before the bindings are applied, because the IsAnimatingSpin setter
        /// uses it right away.
        /// </summary>
        ImageView imageViewSearching;
        bool isAnimatingSpin;

        public new DetectViewModel ViewModel => (DetectViewModel) base.ViewModel;

        /// <summary>
        /// True only when this app holds the privileged Bluetooth permission; handed to the view
        /// model's pairing confirmation.
        /// </summary>
        bool ShouldSetPairingConfirmation
        {
            get { return
                    ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.BluetoothPrivileged) ==
                    Permission.Granted; }
        }

        public bool IsAnimatingSpin {
            get { return isAnimatingSpin; }
            // Every assignment acts, even one that repeats the current value: a second true loads
            // and starts a fresh animation.
            set {
                if (value)
                    StartSpinAnimation();
                else
                    StopSpinAnimation();
                
                isAnimatingSpin = value;
            }
        }

        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.CheckingForDeviceLayout); 

            RequestedOrientation = ScreenOrientation.Portrait;
            imageViewSearching = FindViewById<ImageView>(Resource.Id.imageSpinner);

            var bindingSet = this.CreateBindingSet<DetectView, DetectViewModel>();
            // Both view model properties drive the same target, so the source that changed last
            // decides. If IsPairing turns true and IsDetecting then turns false, the spin stops.
            bindingSet.Bind(this).For(v => v.IsAnimatingSpin).To(vm => vm.IsDetecting);
            bindingSet.Bind(this).For(v => v.IsAnimatingSpin).To(vm => vm.IsPairing);
            bindingSet.Apply();
            // Read once at creation, so a permission change while the screen is open is not passed
            // on.
            ViewModel.ShouldSetPairingConfirmation = ShouldSetPairingConfirmation;

            // Starts the spin directly without going through the property, so isAnimatingSpin is
            // not changed by this call.
            StartSpinAnimation();

            if (ViewModel.AskUserForPermissions)
            {
                var enableBluetooth = new Intent(Android.Bluetooth.BluetoothAdapter.ActionRequestEnable);
                // An activity started from the application context rather than from an activity
                // needs NewTask, or Android refuses to start it.
                enableBluetooth.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(enableBluetooth);

                PermissionService.RequestAccessFineLocationPermissionIfNeeded(this);

                // If permission is still missing, scanning waits for OnRequestPermissionsResult
                // instead of starting here.
                if (PermissionService.IsAccessFineLocationPermissionGranted(ApplicationContext))
                    ViewModel.StartScanningAsync();
            }
            else
            {
                ViewModel.StartScanningAsync();
            }
        }

        /// <summary>
        /// Swallows the back key, so this screen is left only through view model navigation.
        /// </summary>
        public override void OnBackPressed() {}

        protected override void OnDestroy()
        {
            // The view model is cleared before the activity is torn down by the base class.
            ViewModel.Clear();
            base.OnDestroy();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            // Runs for every permission result, before this screen decides how to react.
            PermissionService.ConnectGoogleApiClientIfPossible(requestCode, permissions, grantResults);

            // Granted starts the scan; a denial that still allows a rationale explains and asks
            // again; otherwise the user is sent to the app settings.
            if (PermissionService.IsAccessFineLocationPermissionGranted(ApplicationContext))
                ViewModel.StartScanningAsync();
            else if (PermissionService.ShouldShowRequestPermissionRationale(this))
                ShowPermissionRationalDialog();
            else
                ShowPermissionGoToSettingsDialog();

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        void StopSpinAnimation()
        {
            imageViewSearching.ClearAnimation();
        }

        void StartSpinAnimation()
        {
            var rotationAnimation = AnimationUtils.LoadAnimation(ApplicationContext, Resource.Animation.IndeterminateHorizontalProgress);
            imageViewSearching.DrawingCacheEnabled = true;
            imageViewSearching.StartAnimation(rotationAnimation);
        }

        void ShowPermissionRationalDialog()
        {
            using (var dialog = new AlertDialog.Builder(this))
            {
                dialog.SetMessage(ViewModel.DialogLocationRationalText);
                dialog.SetTitle(ViewModel.DialogLocationRationalTitle);
                // Not cancelable, so the user can only dismiss the dialog through its button.
                dialog.SetCancelable(false);
                dialog.SetPositiveButton(ViewModel.DialogLocationRationalAcknowledge, (sender, args) =>
                {
                    // Asking again sends the answer back to OnRequestPermissionsResult. Rationale
                    // and request can repeat until the permission is granted or no rationale is
                    // allowed any more.
                    PermissionService.RequestAccessFineLocationPermissionIfNeeded(this);
                });
                dialog.Create().Show();
            }
        }

        void ShowPermissionGoToSettingsDialog()
        {
            using (var dialog = new AlertDialog.Builder(this))
            {
                dialog.SetTitle(ViewModel.DialogLocationGoToSettingTitle);
                dialog.SetMessage(ViewModel.DialogLocationGoToSettingText);
                dialog.SetCancelable(false);
                dialog.SetPositiveButton(ViewModel.DialogLocationGoToSettingAcknowledge, (sender, args) =>
                {
                    var goToSettingsToAllowGpsPermissionsIntent = new Intent();
                    goToSettingsToAllowGpsPermissionsIntent.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");

                    // Builds "package:" plus this app's package name, which points the details
                    // settings page at this app.
                    var uri = Uri.FromParts("package", PackageName, null);
                    goToSettingsToAllowGpsPermissionsIntent.SetData(uri);
                    StartActivity(goToSettingsToAllowGpsPermissionsIntent);
                    // The search stops and the screen closes once settings opens, so returning
                    // from settings does not resume the scan here.
                    ViewModel.StopSearchingAndClose();
                });
                dialog.SetNegativeButton(ViewModel.DialogLocationGoToSettingCancel, (sender, args) =>
                {
                    ViewModel.StopSearchingAndClose();
                });
                dialog.Create().Show();
            }
        }
    }
}
