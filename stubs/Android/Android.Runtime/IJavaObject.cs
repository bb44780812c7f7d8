// Stand-in for Android's IJavaObject (Android.Runtime): a managed object backed by a Java object; disposable.
using System;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
    }
}
