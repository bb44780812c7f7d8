// Stand-in for Android's IAttributeSet (Android.Util): the XML attributes of an inflated view; never supplied here (null).
namespace Android.Util
{
    public interface IAttributeSet
    {
    }
}
