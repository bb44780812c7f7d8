// Stand-in for Android's Notification (Android.App): a status-bar notification and its builders; nothing is shown.
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Notification : Java.Lang.Object, IParcelable
    {
        public abstract class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            public virtual BigTextStyle SetBigContentTitle(string title) => this;

            public virtual BigTextStyle BigText(string cs) => this;
        }

        /// <summary>
        /// In this stub every setter ignores its argument and Build returns an empty Notification;
        /// Android's builder keeps them.
        /// </summary>
        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }

            public virtual Builder SetContentTitle(string title) => this;

            public virtual Builder SetContentText(string text) => this;

            public virtual Builder SetStyle(Style style) => this;

            public virtual Builder SetSmallIcon(int icon) => this;

            public virtual Builder SetPriority(int pri) => this;

            public virtual Notification Build() => new Notification();
        }
    }
}
