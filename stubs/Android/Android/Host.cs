// Stand-in for the Android system itself (Android): not an Android type; where the app's files lie, the main loop, the application and the activity stack.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Android
{
    public static class Host
    {
        private static readonly object gate = new object();
        private static readonly List<(long Due, Action Action)> queue = new List<(long Due, Action Action)>();
        private static Activity[] activities = new Activity[0];
        private static Thread mainThread;

        public static event Action<Activity> ActivityShown;

        public static string AssetsPath { get; set; }

        public static string DataPath { get; set; }

        public static string ManifestPath { get; set; }

        public static Application Application { get; set; }

        public static bool IsMainThread => Thread.CurrentThread == mainThread;

        public static IReadOnlyList<Activity> Activities => activities;

        public static Activity TopActivity => activities.LastOrDefault();

        public static void Post(Action action) => Post(action, 0);

        public static void Post(Action action, long delayMs)
        {
            lock (gate)
            {
                var due = Environment.TickCount64 + Math.Max(delayMs, 0);
                queue.Insert(queue.FindLastIndex(item => item.Due <= due) + 1, (due, action));
                Monitor.PulseAll(gate);
            }
        }

        // The calling thread becomes the main thread and runs the queue until cancelled.
        public static void Run(CancellationToken cancellationToken)
        {
            mainThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(MainLoopContext.Instance);
            using (cancellationToken.Register(() => { lock (gate) Monitor.PulseAll(gate); }))
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    Next(-1)?.Invoke();
                }
            }
        }

        // For callers without a running loop: the calling thread becomes the main thread and runs the queue
        // until it is empty (true) or the timeout has passed (false).
        public static bool RunUntilIdle(TimeSpan timeout)
        {
            mainThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(MainLoopContext.Instance);
            var end = Environment.TickCount64 + (long)timeout.TotalMilliseconds;
            while (true)
            {
                lock (gate)
                {
                    if (queue.Count == 0)
                    {
                        return true;
                    }
                }
                var left = end - Environment.TickCount64;
                if (left <= 0)
                {
                    return false;
                }
                Next(left)?.Invoke();
            }
        }

        public static void Send(Action action)
        {
            if (IsMainThread)
            {
                action();
                return;
            }
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
        }

        // Creates the app's Application class and calls its OnCreate on the main thread.
        public static Application StartApplication(Type applicationType)
        {
            Send(() =>
            {
                var ctor = applicationType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, new[] { typeof(IntPtr), typeof(JniHandleOwnership) });
                Application = (Application)(ctor != null ? ctor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }) : Activator.CreateInstance(applicationType, true));
                Application.OnCreate();
            });
            return Application;
        }

        /// <summary>
        /// Unlike Android, where StartActivity only queues the start and returns nothing, this
        /// creates, starts and resumes the activity before it returns, so a call made on the main
        /// thread runs the new activity's OnCreate and OnResume inside the caller.
        /// </summary>
        public static Activity StartActivity(Type activityType, Intent intent)
        {
            Activity activity = null;
            Send(() =>
            {
                var previous = TopActivity;
                if (previous != null)
                {
                    Pause(previous);
                }
                activity = (Activity)Activator.CreateInstance(activityType, true);
                activity.Intent = intent ?? new Intent();
                activities = activities.Append(activity).ToArray();
                activity.OnCreate(null);
                if (!activities.Contains(activity))
                {
                    return;
                }
                Resume(activity);
                if (previous != null && activities.Contains(previous))
                {
                    Stop(previous);
                    if (previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                    {
                        Finish(previous);
                    }
                }
                if (TopActivity == activity)
                {
                    ActivityShown?.Invoke(activity);
                }
            });
            return activity;
        }

        public static void Back() => Send(() => TopActivity?.OnBackPressed());

        // Starts the service the intent names, as Context.StartService does: a new IntentService handles it on a worker thread.
        public static Task StartService(Intent intent) => Task.Run(() => ((IntentService)Activator.CreateInstance(intent.ComponentType, true)).HandleIntent(intent));

        public static event Action<Dialog> DialogShown;

        // The last dialog shown and not yet closed (what the user sees on top of the screen).
        public static Dialog ShownDialog { get; internal set; }

        internal static void ShowDialog(Dialog dialog)
        {
            ShownDialog = dialog;
            DialogShown?.Invoke(dialog);
        }

        /// <summary>
        /// Unlike Android's Finish, which takes effect only after the calling method has returned,
        /// a call made on the main thread stops and destroys the activity at once.
        /// </summary>
        internal static void Finish(Activity activity)
        {
            Send(() =>
            {
                if (!activities.Contains(activity))
                {
                    return;
                }
                var wasTop = TopActivity == activity;
                activities = activities.Where(a => a != activity).ToArray();
                Stop(activity);
                activity.OnDestroy();
                var below = TopActivity;
                if (wasTop && below != null)
                {
                    Resume(below);
                    if (TopActivity == below)
                    {
                        ActivityShown?.Invoke(below);
                    }
                }
            });
        }

        // Finishes the given activity and all below it (all activities when null), the lowest first.
        internal static void FinishAffinity(Activity activity)
        {
            Send(() =>
            {
                foreach (var finishing in activities.Take(activity == null ? activities.Length : Array.IndexOf(activities, activity) + 1).ToArray())
                {
                    Finish(finishing);
                }
            });
        }

        /// <summary>
        /// Android calls OnRestart before OnStart when a stopped activity comes back; this calls
        /// only OnStart and OnResume.
        /// </summary>
        private static void Resume(Activity activity)
        {
            if (!activity.Started)
            {
                activity.Started = true;
                activity.OnStart();
            }
            activity.Resumed = true;
            activity.OnResume();
        }

        private static void Pause(Activity activity)
        {
            if (activity.Resumed)
            {
                activity.Resumed = false;
                activity.OnPause();
            }
        }

        private static void Stop(Activity activity)
        {
            Pause(activity);
            if (activity.Started)
            {
                activity.Started = false;
                activity.OnStop();
            }
        }

        // Takes the next due action, or waits until one may be due (at most waitMs when waitMs >= 0) and returns null.
        private static Action Next(long waitMs)
        {
            lock (gate)
            {
                var now = Environment.TickCount64;
                if (queue.Count > 0 && queue[0].Due <= now)
                {
                    var action = queue[0].Action;
                    queue.RemoveAt(0);
                    return action;
                }
                var wait = queue.Count > 0 ? queue[0].Due - now : long.MaxValue;
                Monitor.Wait(gate, (int)Math.Min(waitMs >= 0 ? Math.Min(wait, waitMs) : wait, int.MaxValue));
                return null;
            }
        }

        // As on Android, work awaited on the main thread goes on on the main thread.
        private sealed class MainLoopContext : SynchronizationContext
        {
            public static readonly MainLoopContext Instance = new MainLoopContext();

            public override void Post(SendOrPostCallback d, object state) => Host.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => Host.Send(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
