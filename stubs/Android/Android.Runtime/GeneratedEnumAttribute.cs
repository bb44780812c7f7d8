// Stand-in for Android's GeneratedEnumAttribute (Android.Runtime): marks a parameter whose int was turned into an enum; no effect.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
