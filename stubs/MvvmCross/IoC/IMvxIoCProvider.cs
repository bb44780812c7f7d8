// Stand-in for MvvmCross's IMvxIoCProvider: singletons (given or lazily built once), lookups and construction with resolved constructor parameters.
using System;

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;

        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;

        T Resolve<T>() where T : class;

        bool CanResolve<T>() where T : class;

        bool TryResolve<T>(out T resolved) where T : class;

        object IoCConstruct(Type type);
    }
}
