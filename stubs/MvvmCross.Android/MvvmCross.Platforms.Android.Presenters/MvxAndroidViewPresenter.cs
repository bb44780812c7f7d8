// Stand-in for MvvmCross's MvxAndroidViewPresenter: on the main loop, shows a view model in the activity named after it (XViewModel -> XView, else one whose ViewModel is of its type) and closes it by finishing that activity.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Presenters
{
    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        private const string RequestIdKey = "MvxViewModelRequestId";
        private static readonly ConcurrentDictionary<int, MvxViewModelRequest> pendingRequests = new ConcurrentDictionary<int, MvxViewModelRequest>();
        private static int lastRequestId;
        private readonly Type[] activityTypes;

        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            activityTypes = androidViewAssemblies.Distinct().SelectMany(a => a.GetTypes())
                .Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
        }

        protected Activity CurrentActivity => global::Android.Host.TopActivity;

        public virtual Task<bool> Show(MvxViewModelRequest request) => OnMainLoop(() =>
        {
            var viewModelType = request.ViewModelType;
            var view = activityTypes.FirstOrDefault(t => t.Name + "Model" == viewModelType.Name)
                ?? activityTypes.FirstOrDefault(t => t.GetProperties().Any(p => p.Name == "ViewModel" && p.PropertyType == viewModelType));
            if (view == null)
            {
                Console.Error.WriteLine("No view for " + viewModelType.Name);
                return Task.FromResult(false);
            }

            return ShowActivity(view, view.GetCustomAttribute<MvxActivityPresentationAttribute>() ?? new MvxActivityPresentationAttribute(), request);
        });

        public virtual Task<bool> Close(IMvxViewModel viewModel) => OnMainLoop(() =>
        {
            var activity = global::Android.Host.Activities.LastOrDefault(a => a is IMvxView view && view.ViewModel == viewModel);
            activity?.Finish();
            return Task.FromResult(activity != null);
        });

        // The new activity takes its view model from the request left under the id in its intent.
        internal static IMvxViewModel TakeViewModel(Intent intent) =>
            pendingRequests.TryRemove(intent?.GetIntExtra(RequestIdKey, 0) ?? 0, out var request) ? (request as MvxViewModelInstanceRequest)?.ViewModelInstance : null;

        protected virtual Task<bool> ShowActivity(Type view, MvxActivityPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var requestId = Interlocked.Increment(ref lastRequestId);
            pendingRequests[requestId] = request;
            var intent = new Intent(Application.Context, view);
            intent.PutExtra(RequestIdKey, requestId);
            (CurrentActivity ?? Application.Context).StartActivity(intent);
            return Task.FromResult(true);
        }

        // Always queued, so a navigation started inside an activity's lifecycle call runs after it.
        private static Task<bool> OnMainLoop(Func<Task<bool>> action)
        {
            var result = new TaskCompletionSource<Task<bool>>(TaskCreationOptions.RunContinuationsAsynchronously);
            global::Android.Host.Post(() =>
            {
                try
                {
                    result.SetResult(action());
                }
                catch (Exception exception)
                {
                    result.SetException(exception);
                }
            });
            return result.Task.Unwrap();
        }
    }
}
