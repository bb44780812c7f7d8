/*
 * Lets the user locate hearing devices on a two-pane horizontal screen. One pane holds the signal
 * level view model's content and the other a Google map. The arrow buttons scroll between the
 * panes, and leaving through the back button or the back key marks the level view model inactive,
 * closes the view model and plays the back transition. The map fragment is added in OnCreate, but
 * the map object is only requested the first time the map pane is shown. It is positioned only
 * when fine location permission is granted, and then it shows the view model's center plus a
 * marker for each side the view model flags as shown.
 */
using Android.App;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Controls;
using Oblalin.SmartApp.View.Droid.Services;
using Oblalin.SmartApp.View.Droid.Transitions;
using System;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
    [Activity(
        Theme = "@style/MaterialTheme",
        Label = "LocateDeviceView",
        Name = "oblalin.smartapp.view.droid.views.assist.LocateDeviceView",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize
    )]
    public class LocateDeviceView : BaseActivity, IOnMapReadyCallback
    {
        /// <summary>
        /// This is the animation time for both arrow scrolls. The target offset is the scroll
        /// view's width for the map pane and 0 for the level pane.
        /// </summary>
        private const int SCROLL_DURATION_MS = 500;
        /// <summary>
        /// This map type is set in the fragment's options and applied again each time the position
        /// is set.
        /// </summary>
        private const int MAP_TYPE = 1;
        private const int MAP_CAMERA_ZOOM = 12;
		private NonScrollableHorizontalScrollView scrollView;
        private MapFragment mapFragment;
        /// <summary>
        /// This stays null until OnMapReady runs. SetupMapIfNeeded uses null to decide whether to
        /// request the map or reposition it.
        /// </summary>
        private GoogleMap googleMap;
        /// <summary>
        /// Each side keeps at most one marker. SetMarkerPosition swaps it through a ref, so a new
        /// marker replaces this field.
        /// </summary>
        private Marker markerRight;
        private Marker markerLeft;

        public new LocateDeviceViewModel ViewModel => (LocateDeviceViewModel) base.ViewModel;

        /// <summary>
        /// This is the callback for GetMapAsync. It stores the map, then positions it right away,
        /// so the first scroll to the map pane both loads and centres it.
        /// </summary>
        public void OnMapReady(GoogleMap map)
        {
            googleMap = map;
            SetCurrentPosition();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.LocateDeviceView);
            RequestedOrientation = ScreenOrientation.Portrait;

            var titleImageView = FindViewById<ImageView>(Resource.Id.TitleTextImageView);
		    titleImageView.SetImageResource(Resource.Drawable.locate_screen_header);

            // The level view model is marked active for the whole life of this screen.
            // HandleBackPressed sets it back to false.
            ViewModel.LevelViewModel.ViewIsActive = true;
            ViewModel.ShowLevelView = true;

		    scrollView = FindViewById<NonScrollableHorizontalScrollView>(Resource.Id.LocateDeviceScrollView);

            var arrowRightButton = FindViewById<ImageButton>(Resource.Id.LocateDeviceArrowRightButton);
            arrowRightButton.Click += ScrollToMapView;
            var arrowLeftButton = FindViewById<ImageButton>(Resource.Id.LocateDeviceArrowLeftButton);
            arrowLeftButton.Click += ScrollToRssiLevelView;

			var questionMarkButton = FindViewById<ImageButton>(Resource.Id.LocateDeviceInfo);
			questionMarkButton.Click += OpenLocateDeviceTutorialViewButtonClick;

			var backButton = FindViewById<ImageButton>(Resource.Id.BackButton);
		    backButton.Click += (o, e) =>
		    {
				HandleBackPressed();
			};

			// The fragment is created now, but its map is only fetched later by SetupMapIfNeeded.
			InitializeMapFragment();

		    // The permission result comes back in OnRequestPermissionsResult. SetCurrentPosition
		    // checks the permission again each time it runs.
		    PermissionService.RequestAccessFineLocationPermissionIfNeeded(this);
		}

		/// <summary>
		/// Both panes are made as wide as the scroll view, so each one fills the viewport.
		/// Scrolling by one scroll view width then lands exactly on the map pane. This waits for
		/// window focus because the scroll view has no measured width during OnCreate.
		/// </summary>
		public override void OnWindowFocusChanged(bool hasFocus)
		{
			base.OnWindowFocusChanged(hasFocus);
			var rssiContentLayout = FindViewById<LinearLayout>(Resource.Id.RssiContentLayout);
			var mapLayout = FindViewById<LinearLayout>(Resource.Id.MapLayout);

			rssiContentLayout.LayoutParameters.Width = scrollView.Width;
			mapLayout.LayoutParameters.Width = scrollView.Width;
		}

        /// <summary>
        /// The back key runs base handling and then the same cleanup as the back button. The back
        /// button skips the base call.
        /// </summary>
        public override void OnBackPressed()
        {
			base.OnBackPressed();
			HandleBackPressed();
        }

		/// <summary>
		/// The permission service sees the result before the base class does.
		/// </summary>
		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
			PermissionService.ConnectGoogleApiClientIfPossible(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}

		protected override void OnResume()
		{
			base.OnResume();
			ViewModel.TrackView();
		}

		/// <summary>
		/// This ends the active state set in OnCreate, then closes the view model and applies the
		/// back animation.
		/// </summary>
		private void HandleBackPressed()
        {
            ViewModel.LevelViewModel.ViewIsActive = false;
            ViewModel.CloseCommand.Execute();
            TransitionHelper.OverrideBackTransition(this);
        }

        /// <summary>
        /// The map is set up or refreshed before scrolling, so it is positioned by the time the map
        /// pane comes into view.
        /// </summary>
        private void ScrollToMapView(object sender, EventArgs e)
        {
            SetupMapIfNeeded();
			scrollView.HorizontalScrollTo(scrollView.Width , SCROLL_DURATION_MS);
        }

        private void ScrollToRssiLevelView(object sender, EventArgs e)
        {
            scrollView.HorizontalScrollTo(0, SCROLL_DURATION_MS);
        }

        private void OpenLocateDeviceTutorialViewButtonClick(object sender, EventArgs e)
        {
            OverridePendingTransition(Resource.Animation.pull_in_up, Resource.Animation.hold);
        }

        /// <summary>
        /// An existing fragment is reused by its "map" tag, so a recreated activity does not add a
        /// second map fragment into Resource.Id.map.
        /// </summary>
        private void InitializeMapFragment()
        {
            mapFragment = FragmentManager.FindFragmentByTag("map") as MapFragment;
            if (mapFragment == null)
            {
                var mapOptions = new GoogleMapOptions()
                    .InvokeMapType(MAP_TYPE)
                    .InvokeZoomControlsEnabled(false)
                    .InvokeCompassEnabled(true);
                var fragmentTransaction = FragmentManager.BeginTransaction();
                mapFragment = MapFragment.NewInstance(mapOptions);
                fragmentTransaction.Add(Resource.Id.map, mapFragment, "map");
                fragmentTransaction.Commit();
            }
        }

        /// <summary>
        /// The first call requests the map asynchronously, and OnMapReady finishes the work. Later
        /// calls reposition the map that is already stored.
        /// </summary>
        private void SetupMapIfNeeded()
        {
            if (googleMap == null)
            {
                mapFragment.GetMapAsync(this);
            }
            else
            {
                SetCurrentPosition();
            }
        }

        /// <summary>
        /// Without fine location permission this returns before touching the map, so no centring
        /// and no markers happen. Otherwise it animates the camera to the view model's map center
        /// at zoom 12. It then places a marker for each side whose Show flag is true. A marker
        /// placed earlier stays on the map when its flag is false.
        /// </summary>
        private void SetCurrentPosition()
        {
            if (!PermissionService.IsAccessFineLocationPermissionGranted(ApplicationContext))
                return;

            googleMap.UiSettings.MyLocationButtonEnabled = false;

            googleMap.MyLocationEnabled = true;
            googleMap.MapType = MAP_TYPE;

            var update = CameraUpdateFactory.NewLatLngZoom(new LatLng(ViewModel.MapViewModel.MapCenterLatitude, ViewModel.MapViewModel.MapCenterLongitude), MAP_CAMERA_ZOOM);
            googleMap.AnimateCamera(update);

            if (ViewModel.MapViewModel.ShowRight)
            {
                var point = new LatLng(
                    ViewModel.MapViewModel.LastSeenRightAtLatitude,
                    ViewModel.MapViewModel.LastSeenRightAtLongitude
                );
                SetMarkerPosition(ref markerRight, point);
            }

            if (ViewModel.MapViewModel.ShowLeft)
            {
                var point = new LatLng(
                    ViewModel.MapViewModel.LastSeenLeftAtLatitude,
                    ViewModel.MapViewModel.LastSeenLeftAtLongitude
                );
                SetMarkerPosition(ref markerLeft, point);
            }
        }

        /// <summary>
        /// The marker is passed by ref so the caller's field ends up holding the new marker. Any
        /// previous marker is removed from the map and disposed first, which keeps each side at one
        /// marker.
        /// </summary>
        private void SetMarkerPosition(ref Marker marker, LatLng point)
        {
            var markerOptions = new MarkerOptions();
            markerOptions.SetPosition(point);
            if (marker != null)
            {
                marker.Remove();
                marker.Dispose();
            }
            marker = googleMap.AddMarker(markerOptions);
        }
    }
}
