using System;
using System.Reflection;
using Oblalin.SmartApp.LowLevel.Common;

namespace Oblalin.SmartApp.Tests
{
    /// <summary>
    /// A peripheral that answers every call with the default value, for device classes that only
    /// need one to be built.
    /// </summary>
    public class NullPeripheral : DispatchProxy
    {
        public static IPeripheral Create() => Create<IPeripheral, NullPeripheral>();

        protected override object Invoke(MethodInfo targetMethod, object[] args) =>
            targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
    }
}
