// Stand-in for Android's Class (Java.Lang): reflection on the stand-in type, Java method names matched case-insensitively.
using System;
using System.Linq;
using System.Reflection;

namespace Java.Lang
{
    public sealed class Class : Object
    {
        private readonly Type type;

        internal Class(Type type) { this.type = type; }

        public Reflect.Method GetMethod(string name, params Class[] parameterTypes)
        {
            var method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == (parameterTypes?.Length ?? 0));
            return method == null ? null : new Reflect.Method(method);
        }
    }
}
