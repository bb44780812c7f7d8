// Stand-in for Android's FragmentManager (Android.App): holds an activity's fragments by tag.
using System.Collections.Generic;
using System.Linq;

namespace Android.App
{
    /// <summary>
    /// Keeps fragments as tag pairs; a tag lookup gives the last matching entry, or null.
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        internal readonly List<(string Tag, Fragment Fragment)> Fragments = new List<(string Tag, Fragment Fragment)>();

        internal FragmentManager() { }

        public virtual Fragment FindFragmentByTag(string tag) => Fragments.LastOrDefault(entry => entry.Tag == tag).Fragment;

        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
    }
}
