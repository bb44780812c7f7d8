using System;
using System.Collections.Generic;
using System.Reflection;

namespace Oblalin.SmartApp.Tests
{
    /// <summary>
    /// Fake of a project interface: properties and methods answer from Values, an added event
    /// handler is kept in Values under the event's name, other calls are logged in Calls.
    /// </summary>
    public class Fake : DispatchProxy
    {
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public List<string> Calls { get; } = new List<string>();

        public static T Of<T>(params (string Name, object Value)[] values) where T : class
        {
            var fake = Create<T, Fake>();
            foreach (var (name, value) in values)
            {
                Set(fake, name, value);
            }
            return fake;
        }

        public static void Set(object fake, string name, object value) => ((Fake)fake).Values[name] = value;

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var name = targetMethod.Name;
            if (Values.TryGetValue(name.StartsWith("get_") ? name.Substring(4) : name, out var value))
            {
                return value;
            }
            if (name.StartsWith("add_"))
            {
                Values[name.Substring(4)] = args[0];
            }
            Calls.Add($"{name}({string.Join(",", args)})");
            var type = targetMethod.ReturnType;
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }
}
