// Stand-in for Android's Resources (Android.Content.Res): no resource files here; names resolve to the ids of the app's generated Resource class.
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        private static readonly DisplayMetrics displayMetrics = new DisplayMetrics();

        internal Resources() { }

        public virtual Configuration Configuration => new Configuration();

        public virtual DisplayMetrics DisplayMetrics => displayMetrics;

        public virtual Color GetColor(int id) => Color.Black;

        public virtual Drawable GetDrawable(int id) => new ColorDrawable();

        public virtual float GetDimension(int id) => 0;

        public virtual int GetDimensionPixelSize(int id) => 0;

        // "drawable" looks in Resource.Drawable of the running app's assembly; 0 when there is no such name.
        public virtual int GetIdentifier(string name, string defType, string defPackage)
        {
            var kind = Host.Application?.GetType().Assembly.GetTypes().FirstOrDefault(t => t.Name == "Resource")?.GetNestedType(char.ToUpperInvariant(defType[0]) + defType.Substring(1));
            return kind?.GetField(name)?.GetValue(null) is int id ? id : 0;
        }
    }
}
