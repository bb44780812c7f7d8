// Stand-in for Android's ActivityAttribute (Android.App): manifest entry of an activity; the Host reads MainLauncher and NoHistory.
using System;
using Android.Content.PM;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }
    }
}
