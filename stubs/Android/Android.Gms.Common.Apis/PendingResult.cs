// Stand-in for Android's PendingResult (Android.Gms.Common.Apis): the result of a call, already there (awaited through IPendingResultExtensions).
namespace Android.Gms.Common.Apis
{
    public class PendingResult : Java.Lang.Object
    {
        internal PendingResult(IResult result)
        {
            Result = result;
        }

        internal IResult Result { get; }
    }
}
