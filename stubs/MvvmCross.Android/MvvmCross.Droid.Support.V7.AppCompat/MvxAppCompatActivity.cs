// Stand-in for MvvmCross's MvxAppCompatActivity: its namespace is imported by 007 but nothing in it is used; an MvxFragmentActivity.
using MvvmCross.Droid.Support.V4;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    public abstract class MvxAppCompatActivity : MvxFragmentActivity
    {
    }
}
