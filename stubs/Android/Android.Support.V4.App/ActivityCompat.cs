// Stand-in for Android's ActivityCompat (Android.Support.V4.App): a permission request is answered on the next main-loop turn, as the user would, with what ContextCompat.CheckSelfPermission says.
using System.Linq;
using Android.App;
using Android.Support.V4.Content;

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        // No request is ever refused by the user, so no explanation is due.
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => false;

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            var results = permissions.Select(p => ContextCompat.CheckSelfPermission(activity, p)).ToArray();
            Host.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, results));
        }
    }
}
