// Stand-in for Android's IListAdapter (Android.Widget): the adapter type of GridView.
namespace Android.Widget
{
    public interface IListAdapter : IAdapter { }
}
