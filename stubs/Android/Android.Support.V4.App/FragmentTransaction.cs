// Stand-in for Android's support FragmentTransaction (Android.Support.V4.App): collects additions; Commit carries them out on the next main-loop turn.
using System;
using System.Collections.Generic;

namespace Android.Support.V4.App
{
    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> steps = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public virtual FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            steps.Add(() => manager.Add(containerViewId, fragment, tag));
            return this;
        }

        // Not on the back stack, so the id is negative.
        public virtual int Commit()
        {
            Host.Post(() => steps.ForEach(step => step()));
            return -1;
        }
    }
}
