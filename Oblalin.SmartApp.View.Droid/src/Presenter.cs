using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.View.Droid
{
    /// <summary>
    /// This class is responsible for how to present everything and functions for navigation.
    /// </summary>
    public class Presenter : MvxAndroidViewPresenter
    {
        /// <summary>
        /// Contains the child view model to an parent view model.
        /// </summary>
        private Dictionary<IMvxViewModel, IMvxViewModel> modalStack;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Oblalin.SmartApp.View.Droid.Presenter"/> class.
        /// </summary>
        /// <param name="androidViewAssemblies">All assemblies that contains Android views and viewmodels.</param>
        public Presenter(IEnumerable<Assembly> androidViewAssemblies)
            : base(androidViewAssemblies)
        {
            // Maps a modal child view model to the parent view model on screen under it; each child
            // has at most one parent.
            this.modalStack = new Dictionary<IMvxViewModel, IMvxViewModel>();
        }

        /// <summary>
        /// Closes the view model, first closing the modal view model that was shown on top of it.
        /// </summary>
        /// <param name="viewModel">View model.</param>
        /// <returns>An asynchronous task.</returns>
        public override async Task<bool> Close(IMvxViewModel viewModel)
        {
            // When the closing view model is a parent, its modal child is closed first so the
            // parent never closes under an open modal.
            if (this.modalStack.ContainsValue(viewModel))
            {
                // Only the first matching entry is taken; a view model that is the parent of
                // several children has only one of those entries handled here.
                var child = this.modalStack.FirstOrDefault(x => x.Value == viewModel).Key;
                await base.Close(child);
                // The short pause gives the child time to close before the parent is closed.
                await Task.Delay(200);
                this.modalStack.Remove(child);
            }

            // Removes the entry when the closing view model is itself a child; if it is only a
            // parent, its entry stays under its child's key.
            this.modalStack.Remove(viewModel);
            return await base.Close(viewModel);
        }

        /// <summary>
        /// Show actitivity.
        /// </summary>
        /// <returns>An asynchronous task.</returns>
        /// <param name="view">View.</param>
        /// <param name="attribute">Attribute.</param>
        /// <param name="request">Request.</param>
        protected override Task<bool> ShowActivity(Type view, MvxActivityPresentationAttribute attribute, MvxViewModelRequest request)
        {
            // Requests without a DISPLAY_TARGET value bypass the modal bookkeeping entirely.
            if (request.PresentationValues == null || !request.PresentationValues.ContainsKey(Core.PresentationHints.BundleKey))
            {
                return base.ShowActivity(view, attribute, request);
            }

            // Showing a MAIN target drops every recorded parent-child pair.
            if (request.PresentationValues[Core.PresentationHints.BundleKey] == Core.PresentationHints.Main)
            {
                this.modalStack.Clear();
            }

            var instanceRequest = request as MvxViewModelInstanceRequest;
            var currentView = this.CurrentActivity as MvvmCross.Views.IMvxView;
            // Only instance requests shown over a current MvvmCross view are tracked; anything
            // else is shown without tracking.
            if (instanceRequest == null
                || currentView == null)
            {
                return base.ShowActivity(view, attribute, request);
            }

            // The view model being shown is the key and the view model of the activity currently
            // on screen is stored as its value.
            var child = instanceRequest.ViewModelInstance;
            var parent = currentView.ViewModel;
            if (parent == null || child == null)
            {
                return Task.FromResult(false);
            }

            if (request.PresentationValues[Core.PresentationHints.BundleKey] == Core.PresentationHints.Modal)
            {
                // The indexer alone would cover both cases; a repeated child has its old parent
                // replaced, not added twice.
                if (this.modalStack.ContainsKey(child))
                {
                    this.modalStack[child] = parent;
                }
                else
                {
                    this.modalStack.Add(child, parent);
                }
            }

            return base.ShowActivity(view, attribute, request);
        }
    }
}
