using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Android.Support.V4.App;
using Audiology.General;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Views;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.ViewModels;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Oblalin.SmartApp.Tests
{
    /// <summary>
    /// The app started as AndroidHost starts it, in a fresh data folder, with the main loop
    /// running on a thread of its own; the test plays the user on the screens' view models.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        static readonly object mainLoopGate = new object();
        static bool mainLoopRunning;

        public AppSession()
        {
            lock (mainLoopGate)
            {
                if (!mainLoopRunning)
                {
                    new Thread(() => Android.Host.Run(CancellationToken.None)) { IsBackground = true }.Start();
                    mainLoopRunning = true;
                }
            }
            DataPath = Path.Combine(Path.GetTempPath(), "app-test-" + Guid.NewGuid().ToString("N"));
            Mvx.IoCProvider = new MvxIoCContainer();
            AndroidHost.Launcher.Configure(DataPath);
            AndroidHost.Launcher.Start();
        }

        public string DataPath { get; }

        public object Screen => (Android.Host.TopActivity as IMvxView)?.ViewModel;

        /// <summary>Waits until the top screen shows a view model of type T.</summary>
        public T WaitFor<T>(int seconds = 30) where T : class => Until(() => Screen as T, seconds, typeof(T).Name);

        /// <summary>A page (fragment) view model of the top screen.</summary>
        public T Page<T>(int seconds = 30) where T : class =>
            Until(() => (Android.Host.TopActivity as FragmentActivity)?.SupportFragmentManager.Fragments.Select(f => (f as IMvxView)?.ViewModel).OfType<T>().FirstOrDefault(), seconds, typeof(T).Name);

        /// <summary>Waits until the probe, read on the main thread as the screen reads, gives a value.</summary>
        public static T Until<T>(Func<T> probe, int seconds = 30, string what = "the condition") where T : class
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (true)
            {
                var value = Read(probe);
                if (value != null)
                    return value;
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Waited in vain for " + what + "; top screen: " + (Screen_() ?? "none"));
                Thread.Sleep(50);
            }
        }

        public static void Until(Func<bool> condition, int seconds = 30, string what = "the condition") =>
            Until(() => condition() ? "" : null, seconds, what);

        static string Screen_() => Android.Host.TopActivity?.GetType().Name;

        /// <summary>Taps the control bound to a command, on the main thread.</summary>
        public static void Tap(ICommand command, object parameter = null) => Android.Host.Send(() => command.Execute(parameter));

        /// <summary>Goes through the first-start screens to the choice of connection mode.</summary>
        public SelectConnectionModeViewModel PassFirstStart()
        {
            Tap(WaitFor<FirstTimePrivacyViewModel>().GoToNextViewCommand);
            Tap(WaitFor<FirstTimeCustomerServiceViewModel>().GoToNextViewCommand);
            Tap(WaitFor<FirstTimeJoinCallanoFamilyViewModel>().GoToNextViewCommand);
            return WaitFor<SelectConnectionModeViewModel>();
        }

        /// <summary>From a first start, demo mode paired on both ears or on one, up to the connected main screen.</summary>
        public PagingViewModel ReachDemoMainScreen(bool bothEars)
        {
            Tap(PassFirstStart().DemoModeCommand);
            return PairDemo(bothEars);
        }

        /// <summary>On the detect screen, pairs the demo row with both ears or the single one and waits until it is connected.</summary>
        public PagingViewModel PairDemo(bool bothEars)
        {
            var detect = WaitFor<DetectViewModel>();
            var row = Until(() => detect.DetectedRows.ToList().FirstOrDefault(r => r.HasRightSp && r.HasLeftSp == bothEars), 30, "the demo row");
            Android.Host.Send(() => detect.SelectedRow = row);
            Tap(detect.PairCommand);
            var paging = WaitFor<PagingViewModel>(40);
            var connection = Mvx.IoCProvider.Resolve<IConnectionService>();
            Until(() => connection.Devices[Side.Left].Available && connection.Devices[Side.Right].Available == bothEars
                && connection.CurrentConnectionStatus == ConnectionProgressStatus.Connected, 30, "the demo connection");
            return paging;
        }

        /// <summary>Reads what the screen shows, on the main thread as the screen does.</summary>
        public static T Read<T>(Func<T> read)
        {
            T value = default(T);
            Android.Host.Send(() => value = read());
            return value;
        }

        public void Back() => Android.Host.Back();

        public void Dispose()
        {
            Android.Host.Send(() =>
            {
                foreach (var activity in Android.Host.Activities.Reverse().ToList())
                    activity.Finish();
            });
        }
    }
}
