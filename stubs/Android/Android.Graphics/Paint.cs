// Stand-in for Android's Paint (Android.Graphics): stored drawing settings.
namespace Android.Graphics
{
    public class Paint : Java.Lang.Object
    {
        public virtual Color Color { get; set; }
        public virtual bool AntiAlias { get; set; }
        public virtual float StrokeWidth { get; set; }
    }
}
