/*
 * A sliding notification bar whose height is animated between 0 and 48 dp in response to
 * NotificationAnimationMessage values, with the spinner, OK and streaming icons switched on or off
 * for each message type. The constructors inflate the layout and create a signaled
 * ManualResetEvent, and OnFinishInflate finds the bar and forwards its clicks as Clicked.
 * HandleMessage runs under a lock, picks a case, starts a delayed ValueAnimator through Animate,
 * and records the message as current so that repeated or conflicting messages can be skipped.
 * Animated values are in dp, and SetHeightOfView turns them into pixels on every frame.
 */
using Android.Animation;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels;
using System.Threading;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    public class NotificationBarControl : RelativeLayout
    {
        public event System.EventHandler Clicked;

        /// <summary>
        /// This is the full bar height in dp; SetHeightOfView turns it into pixels, for example 96
        /// px at 320 dpi.
        /// </summary>
        private const int BarVisibleHeightDp = 48;

        /// <summary>
        /// The lock is static, so HandleMessage calls on every instance of this control are
        /// serialized, not just calls on one bar.
        /// </summary>
        private static readonly object notificationMessageLock = new object();

        private Android.Views.View alertBar;

        /// <summary>
        /// The event is created signaled. The end-of-animation callbacks and the end of
        /// HandleMessage set it, and HandleMessage waits on it before choosing a case.
        /// </summary>
        private ManualResetEvent notificationsManualResetEvent;

        /// <summary>
        /// Holds the last message that got past the early-return checks; the duplicate checks
        /// compare against it.
        /// </summary>
        private NotificationAnimationMessage currentNotificationAnimationMessage;

        public NotificationBarControl(Context context) : base(context)
        {
            InitializeViews(context);
        }

        public NotificationBarControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitializeViews(context);
        }

        public NotificationBarControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            InitializeViews(context);
        }

        public NotificationBarControl(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            InitializeViews(context);
        }

        private void InitializeViews(Context context)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // The layout's children are attached directly to this RelativeLayout.
            inflater.Inflate(Resource.Layout.NotificationBarControlLayout, this);

            notificationsManualResetEvent = new ManualResetEvent(true);
        }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();

            // alertBar is assigned only here, so HandleMessage needs the control to have been
            // inflated from a layout before a message arrives.
            alertBar = FindViewById<Android.Views.View>(Resource.Id.AlertBar);
            alertBar.Clickable = true;
            // Unsubscribing first keeps a single handler if this callback runs more than once.
            alertBar.Click -= HandleAlertBarClick;
            alertBar.Click += HandleAlertBarClick;
        }

        public void HandleMessage(NotificationAnimationMessage message)
        {
            lock (notificationMessageLock)
            {
                // Blocks this thread for at most 2000 ms until the event is signaled. The return
                // value is ignored, so a timeout simply carries on.
                notificationsManualResetEvent.WaitOne(2000);

                switch (message.AnimationType)
                {
                    case NotificationAnimationType.ShowBar:
                        HideConnectOkIcon();
                        // Collapsing first means the bar always grows from zero, even if it was
                        // already showing.
                        SetHeightOfView(alertBar, 0);

                        // Waits 1000 ms, then grows the bar from 0 to 48 dp over 600 ms.
                        Animate(0, BarVisibleHeightDp, 600, 1000,
                            (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                            {
                                SetHeightOfView(alertBar, (int)args.Animation.AnimatedValue);
                            }, (object sender, System.EventArgs args) =>
                            {
                                notificationsManualResetEvent.Set();
                            });
                        break;
                    case NotificationAnimationType.HideStreamingBar:
                        // A hide-streaming message is dropped while the disconnected bar is
                        // current or a hide-streaming message is already current.
                        if (currentNotificationAnimationMessage != null &&
                            (currentNotificationAnimationMessage.AnimationType == NotificationAnimationType.ShowDisconnectedBar ||
                             currentNotificationAnimationMessage.AnimationType == NotificationAnimationType.HideStreamingBar
                            ))
                        {
                            // Returning here leaves currentNotificationAnimationMessage unchanged,
                            // so the earlier message stays current.
                            return;
                        }

                        HideConnectOkIcon();
                        StopSpinner();
                        // The height is not preset here, so the first animated frame sets the bar
                        // to 48 dp before it shrinks.
                        Animate(BarVisibleHeightDp, 0, 600, 1000,
                            (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                            {
                                SetHeightOfView(alertBar, (int)args.Animation.AnimatedValue);
                            }, (object sender, System.EventArgs args) =>
                            {
                                notificationsManualResetEvent.Set();
                            });
                        break;
                    case NotificationAnimationType.HideBar:
                        HideConnectOkIcon();
                        StopSpinner();
                        // Setting full height first makes the collapse start from 48 dp even if
                        // the bar was hidden.
                        SetHeightOfView(alertBar, BarVisibleHeightDp);

                        Animate(BarVisibleHeightDp, 0, 600, 1000,
                            (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                            {
                                SetHeightOfView(alertBar, (int)args.Animation.AnimatedValue);
                            }, (object sender, System.EventArgs args) =>
                            {
                                notificationsManualResetEvent.Set();
                            });
                        break;
                    case NotificationAnimationType.ShowConnectedBar:
                        StopSpinner();
                        ShowConnectOkIcon();

                        // The connected state collapses the bar from 48 dp to 0 while the OK icon
                        // is made visible.
                        Animate(BarVisibleHeightDp, 0, 600, 1000,
                            (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                            {
                                SetHeightOfView(alertBar, (int)args.Animation.AnimatedValue);
                            }, (object sender, System.EventArgs args) =>
                            {
                                notificationsManualResetEvent.Set();
                            });
                        break;
                    case NotificationAnimationType.ShowDisconnectedBar:
                        // A repeated ShowDisconnectedBar is ignored so the spinner is not restarted.
                        if (currentNotificationAnimationMessage != null)
                        {
                            if (currentNotificationAnimationMessage.AnimationType == NotificationAnimationType.ShowDisconnectedBar)
                            {
                                return;
                            }
                        }

                        HideConnectOkIcon();
                        HideStreamingIcon();
                        // The spinner keeps rotating until a later message calls StopSpinner.
                        StartSpinner();
                        Animate(0, BarVisibleHeightDp, 600, 1000,
                            (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                            {
                                SetHeightOfView(alertBar, (int)args.Animation.AnimatedValue);
                            }, (object sender, System.EventArgs args) =>
                            {
                                notificationsManualResetEvent.Set();
                            });
                        break;
                    case NotificationAnimationType.ShowStreamingBar:
                        // A repeated ShowStreamingBar is ignored so the bar does not slide in
                        // again.
                        if (currentNotificationAnimationMessage != null)
                        {
                            if (currentNotificationAnimationMessage.AnimationType == NotificationAnimationType.ShowStreamingBar)
                            {
                                return;
                            }
                        }

                        StopSpinner();
                        HideConnectOkIcon();
                        ShowStreamingIcon();
                        // This resets the height to zero before growing, so the slide always
                        // starts from nothing.
                        SetHeightOfView(alertBar, 0);
                        Animate(0, BarVisibleHeightDp, 600, 1000,
                            (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                            {
                                SetHeightOfView(alertBar, (int)args.Animation.AnimatedValue);
                            }, (object sender, System.EventArgs args) =>
                            {
                                notificationsManualResetEvent.Set();
                            });
                        break;
                }

                // Signals the event as soon as an animation is scheduled, without waiting for it
                // to finish.
                notificationsManualResetEvent.Set();
                // Reached only when no case returned early; an AnimationType not listed in the
                // switch is still stored.
                currentNotificationAnimationMessage = message;
            }
        }

        /// <summary>
        /// Builds and starts a ValueAnimator from start to end in the caller's units. duration and
        /// startDelay are in milliseconds, the update handler receives each frame, and the optional
        /// end handler runs once the animation finishes.
        /// </summary>
        private void Animate(int start, int end, int duration, int startDelay, System.EventHandler<ValueAnimator.AnimatorUpdateEventArgs> vaOnUpdate,
            System.EventHandler vaOnAnimationEnd = null)
        {
            ValueAnimator animator = ValueAnimator.OfFloat(start, end);
            animator.SetDuration(duration);
            animator.Update += vaOnUpdate;
            animator.StartDelay = startDelay;

            if (vaOnAnimationEnd != null)
            {
                animator.AnimationEnd += vaOnAnimationEnd;
            }

            animator.Start();
        }

        private void SetHeightOfView(Android.Views.View view, int newHeight)
        {
            var param = view.LayoutParameters;
            // newHeight is in dp; for example, 24 dp at 480 dpi gives 72 px.
            param.Height = (int)UnitConverter.ConvertDpToPixel(newHeight, Context);
            // Reassigning LayoutParameters makes the view apply the changed height.
            view.LayoutParameters = param;
        }

        public void SetBarConnectText(string newText)
        {
            // Null or empty text keeps whatever the bar currently shows.
            if (string.IsNullOrEmpty(newText))
            {
                return;
            }

            FindViewById<TextView>(Resource.Id.AlertBarText).Text = newText;
        }

        private void StartSpinner()
        {
            var spinnerIcon = FindViewById<ImageView>(Resource.Id.AlertBarSpinner);
            spinnerIcon.Visibility = ViewStates.Visible;
            // The rotation animation is loaded fresh on each start and is cleared by StopSpinner.
            Animation anim = AnimationUtils.LoadAnimation(this.Context, Resource.Animation.rotation);
            spinnerIcon.DrawingCacheEnabled = true;
            spinnerIcon.StartAnimation(anim);
        }

        private void StopSpinner()
        {
            var spinnerIcon = FindViewById<ImageView>(Resource.Id.AlertBarSpinner);
            spinnerIcon.ClearAnimation();
            // Gone rather than invisible, so the hidden spinner takes no space in the bar.
            spinnerIcon.Visibility = ViewStates.Gone;

        }

        private void ShowConnectOkIcon()
        {
            FindViewById<ImageView>(Resource.Id.AlertBarOkIcon).Visibility = ViewStates.Visible;
        }

        private void HideConnectOkIcon()
        {
            FindViewById<ImageView>(Resource.Id.AlertBarOkIcon).Visibility = ViewStates.Gone;
        }

        private void ShowStreamingIcon()
        {
            FindViewById<ImageView>(Resource.Id.AlertBarStreamingIcon).Visibility = ViewStates.Visible;
        }

        private void HideStreamingIcon()
        {
            FindViewById<ImageView>(Resource.Id.AlertBarStreamingIcon).Visibility = ViewStates.Gone;
        }

        private void HandleAlertBarClick(object sender, System.EventArgs e)
        {
            // Re-raises the bar's click as this control's Clicked, with the original event
            // arguments.
            this.Clicked?.Invoke(this, e);
        }
    }
}
