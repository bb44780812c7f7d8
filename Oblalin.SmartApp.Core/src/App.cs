/*
 * Registers one text provider builder as a singleton under both localization interfaces, then
 * makes StartViewModel the first screen shown at startup.
 */
using Oblalin.SmartApp.Core.Services.Text;
using Oblalin.SmartApp.Core.ViewModels.Start;
using MvvmCross;
using MvvmCross.Localization;
using MvvmCross.Plugin.JsonLocalization;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            var builder = new TextProviderBuilder();

            Mvx.IoCProvider.RegisterSingleton<IMvxTextProviderBuilder>(builder);
            // The provider registered is the builder's own TextProvider, read once here.
            Mvx.IoCProvider.RegisterSingleton<IMvxTextProvider>(builder.TextProvider);

            RegisterAppStart<StartViewModel>();
        }
    }
}
