/*
 * Raises Timeout once after a delay, unless a newer timeout or a discard came first. A counter,
 * _timeoutId, is captured when a timer is set. The callback raises the event only if the counter
 * has not moved since then, and it advances the counter, so at most one Timeout fires for each
 * value. Timer runs the callback on the thread pool after dueTime and then every period until it
 * is cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Oblalin.SmartApp.Core.Services.Timers
{
    public sealed class DiscardableTimer : IDiscardableTimer
    {
        int _timeoutId;
        Timer _timer;

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check.
        /// </summary>
        public event EventHandler<EventArgs> Timeout = (a, e) => { };

        public void SetTimeoutAndDiscardOldTimeouts(TimeSpan span)
        {
            if (_timer is object)
            {
                _timer.Dispose();
                _timer = null;
            }

            // A span longer than int.MaxValue milliseconds makes Convert.ToInt32 throw
            // OverflowException.
            _timer = new Timer(parameter =>
            {
                _timer.Cancel();
                OnTimeout((int)parameter);
            }, _timeoutId, Convert.ToInt32(span.TotalMilliseconds), 10000);
        }

        void OnTimeout(int timeoutId)
        {
            // Example: a timeout set while the counter is 0 captures 0. DiscardOldTimeouts then
            // makes it 1, so the callback carrying 0 is ignored.
            if (timeoutId == _timeoutId)
            {
                _timeoutId++;

                Timeout(this, EventArgs.Empty);
            }
        }

        public void DiscardOldTimeouts() => _timeoutId++;
    }

    internal sealed class Timer : CancellationTokenSource, IDisposable
    {
        public Timer(TimerCallback callback, object state, int dueTime, int period)
        {
            // If the token is cancelled before dueTime, the delay does not run to completion, and
            // OnlyOnRanToCompletion skips the loop entirely.
            Task.Delay(dueTime, Token)
                .ContinueWith(async (t, s) =>
                {
                    var tuple = (Tuple<TimerCallback, object>)s;

                    while (true)
                    {
                        if (IsCancellationRequested)
                        {
                            break;
                        }

                        _ = Task.Run(() => tuple.Item1(tuple.Item2));

                        await Task.Delay(period);
                    }
                }, Tuple.Create(callback, state),
                   CancellationToken.None,
                   TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously,
                   TaskScheduler.Default);
        }

        public void Dispose() => Cancel();
    }
}
