/*
 * Android activity that shows three fragment pages in a ViewPager with a matching tab bar, binds
 * two of its own properties to a PagingViewModel, and reacts to messenger messages about
 * notification animations and device unpairing. OnCreate must build views before bindings are
 * applied and before the view model is read, because the bound setters update views directly. A
 * blocked-GUI flag dims the root panel and makes DispatchTouchEvent swallow all touches. Whenever
 * setup has not finished or a declared configuration change arrives, the app schedules its own
 * relaunch one second later and then ends the process.
 */
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Droid.Support.V4;
using Oblalin.SmartApp.Core.ViewModels;
using Oblalin.SmartApp.View.Droid.Views;
using Android.OS;
using Android.Support.V4.View;
using Android.Content;
using Java.Lang;
using Oblalin.SmartApp.Core.Services.Connection;
using System.Collections.Generic;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.View.Droid.Services;
using System;
using Oblalin.SmartApp.View.Droid.Views.Paging;
using Oblalin.SmartApp.Core.ViewModels.Programs.Selection;
using Oblalin.SmartApp.Core.ViewModels.Volume;
using Android.Support.Design.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Controls;
using MvvmCross.Binding.BindingContext;
using Oblalin.SmartApp.View.Droid.Transitions;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Oblalin.SmartApp.View.Droid
{
    [Activity(
        Theme = "@style/MaterialTheme.GrayStatusbar",
        ScreenOrientation = ScreenOrientation.Portrait,
        Icon = "@drawable/Icon60_3x",
        Label = "Oblalin 5 Smart",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.Locale | ConfigChanges.LayoutDirection | ConfigChanges.FontScale)]
    public class PagingView :
        MvxFragmentActivity
    {
        private List<MvxViewPagerFragmentAdapter.FragmentInfo> _fragments;
        private TabLayout _tabLayout;
        private MvxSubscriptionToken _notificationAnimationToken;
        /// <summary>
        /// Both arrays are indexed by tab position and must follow the same order as _fragments:
        /// program, then volume, then assist.
        /// </summary>
        private readonly int[] _imageResId = { Resource.Drawable.layout_nav_bottom_button_program, Resource.Drawable.layout_nav_bottom_button_volume, Resource.Drawable.layout_nav_bottom_button_assist };
        private readonly int[] _selectedImageResId = { Resource.Drawable.layout_nav_bottom_button_program_selected, Resource.Drawable.layout_nav_bottom_button_volume_selected, Resource.Drawable.layout_nav_bottom_button_assist_selected };
        private NotificationBarControl _notificationBar;
        private string _barConnectText;
        /// <summary>
        /// Read by DispatchTouchEvent; it is false only while the main GUI is blocked.
        /// </summary>
        private bool userInteractionEnabled;
        private PagingViewModel viewModel;
        private MvxSubscriptionToken unpairDeviceToken;
        private bool isMainGuiBlocked;

        protected override void OnCreate(Bundle bundle)
        {
            // RestartApplication ends the process with JavaSystem.Exit, so on this path the rest
            // of OnCreate does not run.
            if (!Setup.SetupFinishedInitialization)
                RestartApplication();

            base.OnCreate(bundle);
            userInteractionEnabled = true;
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.mainpageview);
            RequestedOrientation = ScreenOrientation.Portrait;

            // List order fixes each page's index, and that index drives both the tab icons and the
            // CurrentItem chosen further down.
            _fragments = new List<MvxViewPagerFragmentAdapter.FragmentInfo>
            {
                new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(ProgramSelectionFragment),
                    Title = string.Empty,
                    ViewModel = new ProgramSelectionViewModel()
                },
                new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(VolumeFragment),
                    Title = string.Empty,
                    ViewModel = new VolumeViewModel()
                },
                new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(AssistFragment),
                    Title = string.Empty,
                    ViewModel = new AssistViewModel()
                }
            };

            var viewPager = FindViewById<ViewPager>(Resource.Id.mainpagerview_viewpager);

            viewPager.Adapter = new MvxViewPagerFragmentAdapter(this, SupportFragmentManager, _fragments);
            // With exactly three pages, a limit of 3 keeps every fragment alive instead of
            // recreating pages as the user swipes.
            viewPager.OffscreenPageLimit = 3;
            _tabLayout = (TabLayout)FindViewById(Resource.Id.mainpagerview_tablayout);
            _tabLayout.SetupWithViewPager(viewPager);

            _notificationBar = (NotificationBarControl)FindViewById(Resource.Id.notification_bar);
            // The lambda reads the viewModel field at click time, and that field is only assigned
            // further down in OnCreate.
            _notificationBar.Clicked += (sender, args) => viewModel.NotificationBarClicked.Execute();

            // Applying the set runs the property setters below: BarConnectText writes into
            // _notificationBar, and IsMainGuiBlocked looks up parentPanel. Both therefore need the
            // content view and the notification bar found first.
            var set = this.CreateBindingSet<PagingView, PagingViewModel>();
            set.Bind(this)
                .For(v => v.BarConnectText)
                .To(vm => vm.BarConnectText);

            set.Bind(this)
                .For(v => v.IsMainGuiBlocked)
                .To(vm => vm.BlockMainGui);

            set.Apply();

            viewPager.PageSelected += (sender, args) => UpdateIcons();
            viewPager.SetPageTransformer(true, new FadePageTransformer());

            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            _notificationAnimationToken =
                messenger.SubscribeOnMainThread<NotificationAnimationMessage>(OnNotificationAnimation);

            unpairDeviceToken = messenger.SubscribeOnMainThread<UnpairDeviceMessage>(HandleUnpairDeviceStateChanged);

            // Starts on the middle page, the volume page, and refreshes the icons directly rather
            // than relying on the PageSelected handler.
            viewPager.CurrentItem = 1;
            UpdateIcons();

            viewModel = (PagingViewModel)ViewModel;
            viewModel.NotifyIfBluetoothOff();
            viewModel.NotifyIfSearching();

            // The as-cast yields null when the location manager does not implement
            // IConnectGoogleApi, and ?. then skips the call; any exception from connecting is
            // swallowed. Without permission, a request is made instead, and its answer comes back
            // through OnRequestPermissionsResult.
            if (PermissionService.IsAccessFineLocationPermissionGranted(this))
            {
                try
                {
                    (Mvx.IoCProvider.Resolve<ILocationManager>() as IConnectGoogleApi)?.ConnectGoogleApiClient();
                }
                catch (System.Exception)
                {

                }
            }
            else
            {
                PermissionService.RequestAccessFineLocationPermissionIfNeeded(this);
            }
        }

        /// <summary>
        /// Only the changes declared in the Activity attribute reach this method, such as a locale
        /// or font-scale change; each of them relaunches the whole app instead of re-laying out
        /// this screen.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            RestartApplication();
        }

        public string BarConnectText
        {
            get { return _barConnectText; }
            set
            {
                _barConnectText = value;
                _notificationBar.SetBarConnectText(value);
            }
        }

        public MvxInlineBindingTarget<object> AlertBarRow1Label
        { get; set; }

        public bool IsMainGuiBlocked
        {
            get
            {
                return isMainGuiBlocked;
            }
            set
            {
                isMainGuiBlocked = value;
                if (value)
                    BlockMainGui();
                else
                    UnblockMainGui();
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Forwards the request result so the Google API client can be connected if location
            // access has just been granted.
            PermissionService.ConnectGoogleApiClientIfPossible(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // While interaction is disabled, the method returns true without calling base, so the
            // touch counts as handled and no view receives it.
            return !userInteractionEnabled || base.DispatchTouchEvent(ev);
        }

        /// <summary>
        /// Back sends the user to the home screen instead of finishing this activity, so the
        /// activity is left in the background rather than destroyed.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
        }

        #region EventHandlers

        void OnNotificationAnimation(NotificationAnimationMessage message)
        {
            // The location-changed prompt appears as a dialog and is not forwarded to the
            // notification bar; every other animation type goes to the bar.
            if (message.AnimationType == NotificationAnimationType.ShowLocationChangedPrompt)
            {
                // Yes switches to the program of the location the message names.
                using (var dialog = new AlertDialog.Builder(this))
                {
                    dialog.SetTitle(message.Text);
                    dialog.SetMessage(viewModel.LocationChangedDescriptionText);
                    dialog.SetPositiveButton(viewModel.LocationChangedYesText, (sender, args) => viewModel.ChangeProgramOnLocationChange(message.Value));
                    // The No button only closes the dialog.
                    dialog.SetNegativeButton(viewModel.LocationChangedNoText, (sender, args) => { });
                    dialog.Create().Show();
                }
                return;
            }

            _notificationBar.HandleMessage(message);
        }

        #endregion

        /// <summary>
        /// All three tabs are reset to their plain icons, then the selected one is overwritten; for
        /// example, position 1 gets _selectedImageResId[1], the selected volume icon.
        /// </summary>
        private void UpdateIcons()
        {
            this._tabLayout.GetTabAt(0).SetIcon(_imageResId[0]);
            this._tabLayout.GetTabAt(1).SetIcon(_imageResId[1]);
            this._tabLayout.GetTabAt(2).SetIcon(_imageResId[2]);
            this._tabLayout.GetTabAt(this._tabLayout.SelectedTabPosition)
                .SetIcon(_selectedImageResId[this._tabLayout.SelectedTabPosition]);
        }

        /// <summary>
        /// After an unpair message, neither subscription stays active, so later notification
        /// animations and unpair messages are ignored. Nulling each token makes a repeated call do
        /// nothing.
        /// </summary>
        private void HandleUnpairDeviceStateChanged(UnpairDeviceMessage message)
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            if (_notificationAnimationToken != null)
            {
                messenger.Unsubscribe<NotificationAnimationMessage>(_notificationAnimationToken);
                _notificationAnimationToken = null;
            }
            if (unpairDeviceToken != null)
            {
                messenger.Unsubscribe<UnpairDeviceMessage>(unpairDeviceToken);
                unpairDeviceToken = null;
            }
        }

        /// <summary>
        /// Dims the root panel to 80% opacity, and DispatchTouchEvent then drops every touch until
        /// UnblockMainGui runs.
        /// </summary>
        private void BlockMainGui()
        {
            FindViewById(Resource.Id.parentPanel).Alpha = 0.8f;
            userInteractionEnabled = false;
        }

        private void UnblockMainGui()
        {
            FindViewById(Resource.Id.parentPanel).Alpha = 1;
            userInteractionEnabled = true;
        }

        /// <summary>
        /// The launch intent is scheduled as a wall-clock alarm 1000 ms ahead; request code 100
        /// with CancelCurrent replaces any earlier pending relaunch. FinishAffinity closes this
        /// task's activities and Exit ends the process, leaving the alarm to start the app again.
        /// </summary>
        private void RestartApplication()
        {
            var intent = PackageManager.GetLaunchIntentForPackage(PackageName);
            var pendingIntent = PendingIntent.GetActivity(this, 100, intent, PendingIntentFlags.CancelCurrent);
            var alarmManager = (AlarmManager)GetSystemService(AlarmService);
            alarmManager.Set(AlarmType.Rtc, JavaSystem.CurrentTimeMillis() + 1000, pendingIntent);
            FinishAffinity();
            JavaSystem.Exit(0);
        }
    }
}
