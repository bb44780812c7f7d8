// Stand-in for Android's UUID (Java.Util): ToString gives the canonical lower-case 36-character form.
namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        internal UUID(System.Guid value) : base(value.ToString("D")) { }

        public static UUID FromString(string name) => new UUID(System.Guid.Parse(name));
    }
}
