// Stand-in for Android's PreferenceManager (Android.Preferences): the app's default shared preferences, kept in <Host.DataPath>/shared_prefs.json.
using System.IO;
using Android.Content;

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        private static SharedPreferences current;

        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            var path = Host.DataPath == null ? null : Path.Combine(Host.DataPath, "shared_prefs.json");
            lock (typeof(PreferenceManager))
            {
                return current?.Path == path ? current : current = new SharedPreferences(path);
            }
        }
    }
}
