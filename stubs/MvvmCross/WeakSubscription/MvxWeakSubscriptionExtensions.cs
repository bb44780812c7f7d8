// Stand-in for MvvmCross's weak-subscription helpers: the namespace is imported (VolumeViewModel) but nothing in it is called.
namespace MvvmCross.WeakSubscription
{
    public static class MvxWeakSubscriptionExtensions
    {
    }
}
