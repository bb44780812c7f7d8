/*
 * Blocks the calling thread for the given milliseconds by waiting on an event that is never
 * signalled.
 */
using System.Threading;

namespace AlveTro.SoundProcessors
{
    public static class ThreadingHelper
    {
        public static void Sleep(int milliseconds)
        {
            using (var mre = new ManualResetEvent(false))
            {
                mre.WaitOne(milliseconds);
            }
        }
    }
}
