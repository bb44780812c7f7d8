// Stand-in for MvvmCross's MvxActivityPresentationAttribute: marks a view shown as an activity (the only kind the presenter shows here).
using System;

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxActivityPresentationAttribute : Attribute
    {
    }
}
