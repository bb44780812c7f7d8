// Stand-in for MvvmCross's MvxAndroidSetupSingleton: the setup of the running app; each new application brings its own, and without one the app's setup class is made.
using System;
using System.Linq;
using Android.Content;

namespace MvvmCross.Platforms.Android.Core
{
    public static class MvxAndroidSetupSingleton
    {
        private static readonly object gate = new object();
        private static MvxAndroidSetup instance;

        public static MvxAndroidSetup EnsureSingletonAvailable(Context context)
        {
            lock (gate)
            {
                if (instance == null)
                {
                    var setupType = context.GetType().Assembly.GetTypes().First(t => typeof(MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract);
                    Register((MvxAndroidSetup)Activator.CreateInstance(setupType), context.ApplicationContext);
                }

                return instance;
            }
        }

        internal static void Register(MvxAndroidSetup setup, Context applicationContext)
        {
            setup.ApplicationContext = applicationContext;
            lock (gate)
            {
                instance = setup;
            }
        }
    }
}
