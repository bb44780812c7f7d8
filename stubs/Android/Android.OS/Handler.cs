// Stand-in for Android's Handler (Android.OS): posts work to the Host's main loop.
using System;

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper) { }

        public bool Post(Action action)
        {
            Host.Post(action);
            return true;
        }
    }
}
