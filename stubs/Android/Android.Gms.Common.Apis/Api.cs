// Stand-in for Android's Api (Android.Gms.Common.Apis): names a service a GoogleApiClient is built for.
namespace Android.Gms.Common.Apis
{
    public sealed class Api : Java.Lang.Object { }
}
