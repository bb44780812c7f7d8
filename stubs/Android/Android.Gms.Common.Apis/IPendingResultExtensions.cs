// Stand-in for Android's IPendingResultExtensions (Android.Gms.Common.Apis): lets a PendingResult be awaited.
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Android.Gms.Common.Apis
{
    public static class IPendingResultExtensions
    {
        public static TaskAwaiter<IResult> GetAwaiter(this PendingResult pendingResult) => Task.FromResult(pendingResult.Result).GetAwaiter();
    }
}
