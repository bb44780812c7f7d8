// Stand-in for Android's IAdapter (Android.Widget): the items of an adapter view; disposable like every Java object.
using System;

namespace Android.Widget
{
    public interface IAdapter : IDisposable
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);
    }
}
