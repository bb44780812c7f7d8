// Stand-in for Android's HitBuilders (Android.Gms.Analytics): build a hit as its analytics parameters.
using System.Collections.Generic;

namespace Android.Gms.Analytics
{
    public class HitBuilders : Java.Lang.Object
    {
        public class HitBuilder : Java.Lang.Object
        {
            internal readonly Dictionary<string, string> Hit = new Dictionary<string, string>();

            public virtual HitBuilder SetCustomDimension(int index, string dimension)
            {
                Hit["&cd" + index] = dimension;
                return this;
            }

            public virtual IDictionary<string, string> Build() => new Dictionary<string, string>(Hit);
        }

        public class EventBuilder : HitBuilder
        {
            public EventBuilder()
            {
                Hit["&t"] = "event";
            }

            public EventBuilder SetCategory(string category) => Set("&ec", category);
            public EventBuilder SetAction(string action) => Set("&ea", action);
            public EventBuilder SetLabel(string label) => Set("&el", label);
            public EventBuilder SetValue(long value) => Set("&ev", value.ToString());

            private EventBuilder Set(string key, string value)
            {
                Hit[key] = value;
                return this;
            }
        }

        public class ScreenViewBuilder : HitBuilder
        {
            public ScreenViewBuilder()
            {
                Hit["&t"] = "screenview";
            }
        }
    }
}
