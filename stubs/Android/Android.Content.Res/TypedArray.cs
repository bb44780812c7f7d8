// Stand-in for Android's TypedArray (Android.Content.Res): the styled attributes of a view; none are given here (no layout XML).
namespace Android.Content.Res
{
    public class TypedArray : Java.Lang.Object
    {
        internal TypedArray() { }

        public virtual int IndexCount => 0;

        public virtual int GetIndex(int at) => at;

        public virtual string GetText(int index) => null;
    }
}
