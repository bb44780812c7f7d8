// Stand-in for MvvmCross's IoC container: a thread-safe map from registered type to a once-created instance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.IoC
{
    public class MvxIoCContainer : IMvxIoCProvider
    {
        private readonly Dictionary<Type, Lazy<object>> singletons = new Dictionary<Type, Lazy<object>>();

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            RegisterSingleton<TInterface>(() => theObject);
        }

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            lock (singletons)
            {
                singletons[typeof(TInterface)] = new Lazy<object>(theConstructor);
            }
        }

        public T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public bool CanResolve<T>() where T : class
        {
            return Find(typeof(T)) != null;
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var entry = Find(typeof(T));
            resolved = (T)entry?.Value;
            return entry != null;
        }

        public object IoCConstruct(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        private object Resolve(Type type)
        {
            // Throws InvalidOperationException in this stub, where MvvmCross throws its own
            // MvxIoCResolveException for a type with nothing registered.
            var entry = Find(type) ?? throw new InvalidOperationException("MvvmCross IoC: nothing is registered for " + type.FullName);
            return entry.Value;
        }

        private Lazy<object> Find(Type type)
        {
            lock (singletons)
            {
                return singletons.TryGetValue(type, out var entry) ? entry : null;
            }
        }
    }
}
