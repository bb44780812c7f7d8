// Stand-in for Android's ExportAttribute (Java.Interop): marks a method callable by name from Java; no effect here.
using System;

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
    }
}
