/*
 * Checks, requests and reacts to the fine-location runtime permission.
 * RequestAccessFineLocationPermissionIfNeeded asks only when the permission is not yet granted and
 * tags the request with REQUEST_CODE_FINE_LOCATION. ConnectGoogleApiClientIfPossible takes the
 * arguments of a permission-result callback. For that request code with a granted result, it
 * resolves the location manager from the MvvmCross container and, if the manager implements
 * IConnectGoogleApi, asks it to connect its Google API client.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Oblalin.SmartApp.Core.Services.Locations;
using MvvmCross;

namespace Oblalin.SmartApp.View.Droid.Services
{
    class PermissionService
    {
        public const int REQUEST_CODE_FINE_LOCATION = 1;

	    public static void RequestAccessFineLocationPermissionIfNeeded(Activity activity)
        {
		    if (!IsAccessFineLocationPermissionGranted(activity.ApplicationContext))
            {
                ActivityCompat.RequestPermissions(activity, new[] { Manifest.Permission.AccessFineLocation }, REQUEST_CODE_FINE_LOCATION);
            }
        }

        public static bool IsAccessFineLocationPermissionGranted(Context applicationContext)
        {
            return ContextCompat.CheckSelfPermission(applicationContext,  Manifest.Permission.AccessFineLocation) == Permission.Granted;
        }

        public static bool ShouldShowRequestPermissionRationale(Activity activity)
        {
            return ActivityCompat.ShouldShowRequestPermissionRationale(activity, Manifest.Permission.AccessFineLocation);
        }

        public static void ConnectGoogleApiClientIfPossible(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // Only the first result is read because the request asks for a single permission. An
            // empty result array, as for a cancelled request, does nothing.
            if (requestCode == REQUEST_CODE_FINE_LOCATION && grantResults != null && grantResults.Length > 0 && grantResults[0] == Permission.Granted)
            {
                (Mvx.IoCProvider.Resolve<ILocationManager>() as IConnectGoogleApi)?.ConnectGoogleApiClient();
            }
        }
    }
}
