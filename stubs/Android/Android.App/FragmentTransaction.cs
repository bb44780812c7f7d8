// Stand-in for Android's FragmentTransaction (Android.App): fragments to add, handed to the manager on Commit.
using System.Collections.Generic;

namespace Android.App
{
    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<(string Tag, Fragment Fragment)> added = new List<(string Tag, Fragment Fragment)>();

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        /// <summary>
        /// The container id is ignored here; Android places the fragment's view in that container.
        /// </summary>
        public virtual FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            added.Add((tag, fragment));
            return this;
        }

        public virtual int Commit()
        {
            manager.Fragments.AddRange(added);
            return -1;
        }
    }
}
