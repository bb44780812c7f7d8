// Stand-in for Android's shared preferences editor (Android.Preferences): collects changes and hands them to the store on Commit/Apply.
using System.Collections.Generic;
using Android.Content;

namespace Android.Preferences
{
    internal sealed class SharedPreferencesEditor : Java.Lang.Object, ISharedPreferencesEditor
    {
        private readonly SharedPreferences preferences;
        private readonly Dictionary<string, object> changes = new Dictionary<string, object>();
        private bool clear;

        internal SharedPreferencesEditor(SharedPreferences preferences) { this.preferences = preferences; }

        public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

        public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

        public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

        public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

        public ISharedPreferencesEditor Remove(string key) => Put(key, null);

        public ISharedPreferencesEditor Clear()
        {
            clear = true;
            return this;
        }

        public bool Commit()
        {
            preferences.Store(changes, clear);
            changes.Clear();
            clear = false;
            return true;
        }

        /// <summary>
        /// Writes the file at once, like Commit, while Android's Apply updates memory at once and
        /// writes to disk in the background.
        /// </summary>
        public void Apply() => Commit();

        private ISharedPreferencesEditor Put(string key, object value)
        {
            changes[key] = value;
            return this;
        }
    }
}
