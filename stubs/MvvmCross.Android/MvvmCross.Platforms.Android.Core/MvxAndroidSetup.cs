// Stand-in for MvvmCross's MvxAndroidSetup: runs the app's start-up once - core services, first chance, the App, the presenter, last chance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using MvvmCross.Base;
using MvvmCross.Converters;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.ResourceLoader;
using MvvmCross.Plugin.ResourceLoader.Platforms.Android;
using MvvmCross.Plugin.WebBrowser;
using MvvmCross.Plugin.WebBrowser.Platforms.Android;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup
    {
        private readonly object gate = new object();
        private bool initialized;

        public Context ApplicationContext { get; internal set; }

        protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[] { GetType().Assembly, typeof(MvxAndroidSetup).Assembly };

        protected virtual IDictionary<string, string> ViewNamespaceAbbreviations { get; } = new Dictionary<string, string>();

        protected virtual IEnumerable<Type> ValueConverterHolders => Type.EmptyTypes;

        public void EnsureInitialized()
        {
            lock (gate)
            {
                if (initialized)
                {
                    return;
                }

                initialized = true;
                var ioc = Mvx.IoCProvider;
                ioc.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(new MvxAndroidMainThreadDispatcher());
                ioc.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
                ioc.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(ioc, new MvxViewModelLoader(ioc)));
                ioc.RegisterSingleton<IMvxResourceLoader>(new MvxAndroidResourceLoader(ApplicationContext.Assets));
                ioc.RegisterSingleton<IMvxWebBrowserTask>(new MvxWebBrowserTask());
                ioc.RegisterSingleton(CreateValueConverterRegistry());
                InitializeFirstChance();
                CreateApp().Initialize();
                var presenter = CreateViewPresenter();
                ioc.RegisterSingleton<IMvxViewPresenter>(presenter);
                ioc.RegisterSingleton(presenter);
                InitializeLastChance();
            }
        }

        protected abstract MvxApplication CreateApp();

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter(AndroidViewAssemblies);

        protected virtual void InitializeFirstChance()
        {
        }

        protected virtual void InitializeLastChance()
        {
        }

        // A holder is a converter type itself, or holds converters in its public fields and properties (instance ones on a new holder).
        private MvxValueConverterRegistry CreateValueConverterRegistry()
        {
            var registry = new MvxValueConverterRegistry();
            foreach (var holder in ValueConverterHolders)
            {
                if (typeof(IMvxValueConverter).IsAssignableFrom(holder))
                {
                    // Registers under the full type name; MvvmCross drops a ValueConverter or
                    // Converter suffix.
                    registry.Add(holder.Name, (IMvxValueConverter)Activator.CreateInstance(holder));
                    continue;
                }

                var instance = holder.IsAbstract ? null : Activator.CreateInstance(holder);
                var flags = BindingFlags.Public | BindingFlags.Static | (instance == null ? 0 : BindingFlags.Instance);
                var values = holder.GetFields(flags).Select(f => (f.Name, Value: f.GetValue(instance)))
                    .Concat(holder.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0).Select(p => (p.Name, Value: p.GetValue(instance))));
                foreach (var (name, value) in values)
                {
                    if (value is IMvxValueConverter converter)
                    {
                        registry.Add(name, converter);
                    }
                }
            }

            return registry;
        }
    }
}
