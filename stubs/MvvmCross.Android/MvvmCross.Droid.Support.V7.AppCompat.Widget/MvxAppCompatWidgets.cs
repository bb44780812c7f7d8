// Stand-in for MvvmCross's AppCompat widgets: the namespace is imported (LocationCellView) but nothing in it is used.
namespace MvvmCross.Droid.Support.V7.AppCompat.Widget
{
    public static class MvxAppCompatWidgets
    {
    }
}
