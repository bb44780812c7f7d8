/*
 * Base view model for screens without a navigation parameter. It creates its language binder over
 * the "Common" text source and resolves its tracking service only on first use, and reports screen
 * views with either the stored ScreenName or a given name. Clear is an empty hook for subclasses
 * to release their subscriptions.
 */
namespace Oblalin.SmartApp.Core.ViewModels
{
    using MvvmCross;
    using MvvmCross.Localization;
    using MvvmCross.ViewModels;
    using Services.Tracking;

    public class ViewModelBase : MvxViewModel
    {
        private IMvxLanguageBinder _textSource;
        private ITrackingService tracking;

        public virtual void Clear()
        {
        }
        public IMvxLanguageBinder TextSource
        {
            get
            {
                // Built once on first access and reused afterwards.
                this._textSource = this._textSource ?? new MvxLanguageBinder(Core.Constants.LocalizationGeneralNamespace, "Common");
                return this._textSource;
            }
        }

        public ITrackingService Tracking
        {
            get
            {
                this.tracking = this.tracking ?? Mvx.IoCProvider.Resolve<ITrackingService>();
                return this.tracking;
            }
        }

        public string ScreenName { get; set; }

        public void TrackView()
        {
            this.Tracking.SetScreenName(this.ScreenName);
            this.Tracking.SendAppView();
        }

        public void TrackView(string screenName)
        {
            this.Tracking.SetScreenName(screenName);
            this.Tracking.SendAppView();
        }
    }
}
