/*
 * Base view model for screens that receive a reference-type TParameter on navigation; it supplies
 * a Common-namespace language binder and a tracking service, each created only on first use,
 * together with screen-view reporting. Clear is an empty virtual hook; PagingViewModel overrides
 * it to drop its messenger subscriptions and event handlers.
 */
using MvvmCross;
using MvvmCross.Localization;
using MvvmCross.ViewModels;
using Oblalin.SmartApp.Core.Services.Tracking;

namespace Oblalin.SmartApp.Core.ViewModels
{
    public abstract class ViewModelBase<TParameter> : MvxViewModel<TParameter>
        where TParameter : class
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
                this._textSource = this._textSource ?? new MvxLanguageBinder(Core.Constants.LocalizationGeneralNamespace, "Common");
                return this._textSource;
            }
        }

        public ITrackingService Tracking
        {
            get
            {
                // Resolved from the IoC container on the first read and cached, so later reads
                // skip the lookup.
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
