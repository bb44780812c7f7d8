// Stand-in for Android's Intent (Android.Content): action, flags, extras and the activity class it names.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryHome = "android.intent.category.HOME";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }

        public Intent(string action) { Action = action; }

        /// <summary>
        /// Keeps only the class; Android also takes the package from the context.
        /// </summary>
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public virtual string Action { get; set; }

        public virtual ActivityFlags Flags { get; set; }

        internal Type ComponentType { get; }

        /// <summary>
        /// The category is dropped, unlike Android, which adds it to the intent.
        /// </summary>
        public virtual Intent AddCategory(string category) => this;

        public virtual Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public virtual Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public virtual Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        /// <summary>
        /// The data URI is dropped here; Android keeps it on the intent.
        /// </summary>
        public virtual Intent SetData(Android.Net.Uri data) => this;

        public virtual Intent PutExtra(string name, IParcelable value)
        {
            extras[name] = value;
            return this;
        }

        public virtual Intent PutExtra(string name, int value)
        {
            extras[name] = value;
            return this;
        }

        public virtual Intent PutExtra(string name, string[] value)
        {
            extras[name] = value;
            return this;
        }

        public virtual string[] GetStringArrayExtra(string name) => extras.TryGetValue(name, out var value) ? value as string[] : null;

        public virtual Java.Lang.Object GetParcelableExtra(string name) => extras.TryGetValue(name, out var value) ? value as Java.Lang.Object : null;

        public virtual int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var value) && value is int number ? number : defaultValue;
    }
}
