// Stand-in for Android's Method (Java.Lang.Reflect): invokes the stand-in method found by Class.GetMethod.
using System.Reflection;

namespace Java.Lang.Reflect
{
    public sealed class Method : Object
    {
        private readonly MethodInfo method;

        internal Method(MethodInfo method) { this.method = method; }

        public Object Invoke(Object obj, params Object[] args)
        {
            var result = method.Invoke(obj, args?.Length > 0 ? args : null);
            return result == null ? null : result as Object ?? new Object(result);
        }
    }
}
