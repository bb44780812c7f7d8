// Stand-in for Android's IResult (Android.Gms.Common.Apis): the outcome of a Play services call.
namespace Android.Gms.Common.Apis
{
    public interface IResult
    {
        Statuses Status { get; }
    }
}
