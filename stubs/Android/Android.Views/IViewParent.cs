// Stand-in for Android's IViewParent (Android.Views): the type of View.Parent.
namespace Android.Views
{
    public interface IViewParent { }
}
