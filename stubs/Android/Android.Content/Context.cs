// Stand-in for Android's Context (Android.Content): the app's package, resources, assets and system services (one of each); explicit intents start activities on the Host.
using System.Collections.Generic;
using Android.Bluetooth;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Util;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string BluetoothService = "bluetooth";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";
        public const string NotificationService = "notification";

        private static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        private static readonly PackageManager packageManager = new PackageManager();
        private static readonly AssetManager assets = new AssetManager();
        private static readonly Resources resources = new Resources();
        private static readonly Looper mainLooper = new Looper();
        private Java.Lang.Object layoutInflater;

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual PackageManager PackageManager => packageManager;

        public virtual AssetManager Assets => assets;

        public virtual Resources Resources => resources;

        public virtual Looper MainLooper => mainLooper;

        public virtual string PackageName => PackageManager.ReadManifest().Attribute("package")?.Value;

        // The layout inflater belongs to its context; the other services are shared by all contexts.
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            if (name == LayoutInflaterService)
            {
                return layoutInflater ??= new Android.Views.LayoutInflater(this);
            }
            lock (services)
            {
                if (!services.TryGetValue(name, out var service))
                {
                    services[name] = service = name switch
                    {
                        AlarmService => new Android.App.AlarmManager(),
                        BluetoothService => new BluetoothManager(),
                        LocationService => new Android.Locations.LocationManager(),
                        NotificationService => new Android.App.NotificationManager(),
                        _ => null
                    };
                }
                return service;
            }
        }

        // Only intents naming an activity class start something; no other app is installed.
        public virtual void StartActivity(Intent intent)
        {
            if (intent.ComponentType != null)
            {
                Host.StartActivity(intent.ComponentType, intent);
            }
        }

        // Broadcasts are never sent here, so the receiver is not kept.
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => null;

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray();
    }
}
