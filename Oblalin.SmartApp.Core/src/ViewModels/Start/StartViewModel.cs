/*
 * Decides the first screen after start-up when the user taps to continue. Onboarding screens come
 * first, in a fixed order: the privacy sharing choice, the customer service review, then the
 * family-join screen, each shown only while its setting is unset. After those, a first start goes
 * to connection-mode selection. Later starts go to the paging view in demo mode or when a
 * processor is present on either side, and to connection-mode selection otherwise.
 */
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.NaviagationHelper;
using Oblalin.SmartApp.Core.Services.Settings;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Mvx = MvvmCross.Mvx;

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
    public class StartViewModel : ViewModelBase
    {
        private IMvxAsyncCommand goToNextViewCommand;
        private IMvxNavigationService navigationService;

        public StartViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
        }

        public IMvxAsyncCommand GoToNextViewCommand
        {
            get
            {
                return goToNextViewCommand ??= new MvxAsyncCommand(
                    async () =>
                    {
                        // Services are resolved when the command runs, not at construction, so the
                        // settings read reflect the moment of the tap.
                        var connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
                        var settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
						
                        if (!settingsService.UserHasSelectedShareInformation)
                        {
                            await navigationService.Navigate<FirstTimePrivacyViewModel>();
                        }
						else if (!settingsService.UserReviewedCustomerService)
                        {
                            await navigationService.Navigate<FirstTimeCustomerServiceViewModel>();
                        }
						else if (!settingsService.UserReviewedCallanoFamily)
						{
							await navigationService.Navigate<FirstTimeJoinCallanoFamilyViewModel>();
						}
						else if (settingsService.ApplicationStartCount > 0)
                        {
                            if (settingsService.DemoMode)
                            {
                                await navigationService.Navigate<PagingViewModel, NavigationParameterStartConnecting>(new NavigationParameterStartConnecting(true));
                            }
                            else
                            {
                                // The connection service is cast to ISupportsDiagnostic to ask,
                                // side by side, whether a processor is present; presence on either
                                // the left or the right is enough.
                                var supportsDiagnostic = connectionService as ISupportsDiagnostic;
                                if (supportsDiagnostic.IsSoundProcessorPresentOnSide(Side.Left) || supportsDiagnostic.IsSoundProcessorPresentOnSide(Side.Right))
                                {
                                    await navigationService.Navigate<PagingViewModel, NavigationParameterStartConnecting>(new NavigationParameterStartConnecting(true));    
                                }
                                else
                                {
                                    await navigationService.Navigate<SelectConnectionModeViewModel>();
                                }
                            }
                        }
						else
						{
							await navigationService.Navigate<SelectConnectionModeViewModel>();
						}
					});
            }
        }
    }
}
