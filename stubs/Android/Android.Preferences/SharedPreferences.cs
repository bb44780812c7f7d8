// Stand-in for Android's shared preferences store (Android.Preferences): values kept in memory, read from and written to a JSON file (none when the path is null).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Android.Content;

namespace Android.Preferences
{
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal SharedPreferences(string path)
        {
            Path = path;
            if (File.Exists(path))
            {
                foreach (var entry in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateObject())
                {
                    values[entry.Name] = entry.Value.ValueKind switch
                    {
                        JsonValueKind.String => entry.Value.GetString(),
                        JsonValueKind.Number => entry.Value.GetInt64(),
                        JsonValueKind.True => true,
                        JsonValueKind.False => false,
                        _ => null
                    };
                }
            }
        }

        internal string Path { get; }

        public ISharedPreferencesEditor Edit() => new SharedPreferencesEditor(this);

        public bool Contains(string key)
        {
            lock (values)
            {
                return values.ContainsKey(key);
            }
        }

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        public int GetInt(string key, int defValue) => Get(key, defValue);

        public long GetLong(string key, long defValue) => Get(key, defValue);

        public string GetString(string key, string defValue) => Get(key, defValue);

        // A null value removes the key.
        internal void Store(Dictionary<string, object> changes, bool clear)
        {
            lock (values)
            {
                if (clear)
                {
                    values.Clear();
                }
                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        values.Remove(change.Key);
                    }
                    else
                    {
                        values[change.Key] = change.Value;
                    }
                }
                if (Path != null)
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
                    File.WriteAllText(Path, JsonSerializer.Serialize(values));
                }
            }
        }

        private T Get<T>(string key, T defValue)
        {
            lock (values)
            {
                // A stored value of another type is converted, so a stored string "5" gives 5 from
                // GetInt, where Android throws a ClassCastException.
                return values.TryGetValue(key, out var value) ? (T)Convert.ChangeType(value, typeof(T)) : defValue;
            }
        }
    }
}
