// The launcher's part of Android for the app: not an Android type. It points the stand-in at the
// app's packaged files and a data folder, creates the [Application] class and starts the
// MainLauncher activity, as Android does when the user taps the app's icon.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.View.Droid;
using Oblalin.SmartApp.View.Droid.Controls;

namespace AndroidHost
{
    public static class Launcher
    {
        public static void Configure(string dataPath)
        {
            Directory.CreateDirectory(dataPath);
            Android.Host.AssetsPath = Path.Combine(AppContext.BaseDirectory, "Assets");
            Android.Host.ManifestPath = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            Android.Host.DataPath = dataPath;
            // The app's private files (Environment.SpecialFolder.Personal, which .NET on Linux takes from
            // XDG_DOCUMENTS_DIR) live in the data folder.
            Environment.SetEnvironmentVariable("HOME", dataPath);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", dataPath);

            // The view types that the layouts, which aren't shipped here, give the views that the code
            // looks up without a type.
            var types = LayoutInflater.ViewTypes;
            types[Resource.Id.mainpagerview_tablayout] = typeof(TabLayout);
            types[Resource.Id.notification_bar] = typeof(NotificationBarControl);
            types[Resource.Id.viewLocationCellTextViewLocationName] = typeof(TextView);
            types[Resource.Id.programLocationsGridView] = typeof(GridView);
            types[Resource.Id.gridview_program_selection_left] = typeof(GridView);
            types[Resource.Id.gridview_program_selection_right] = typeof(GridView);
            types[Resource.Id.CustomImage] = typeof(ImageView);
            types[Resource.Id.program_selection_personalize_button] = typeof(ImageButton);
            types[Resource.Id.AssistClickableControlsLayout] = typeof(LinearLayout);
            types[Resource.Layout.VerticalSliderControlLayout] = typeof(RelativeLayout);
        }

        // Creates the application and starts its launcher activity; the main loop must be running.
        public static Activity Start()
        {
            var types = typeof(Setup).Assembly.GetTypes();
            Android.Host.StartApplication(types.Single(t => t.GetCustomAttribute<ApplicationAttribute>() != null));
            var launcher = types.Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            return Android.Host.StartActivity(launcher, new Intent(Intent.ActionMain));
        }
    }
}
