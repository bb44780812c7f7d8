// Stand-in for Android's Statuses (Android.Gms.Common.Apis): success or failure of a call; a result in itself.
namespace Android.Gms.Common.Apis
{
    public sealed class Statuses : Java.Lang.Object, IResult
    {
        internal Statuses(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
        public Statuses Status => this;
    }
}
