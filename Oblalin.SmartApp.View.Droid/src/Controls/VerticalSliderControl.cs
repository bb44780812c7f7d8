/*
 * A vertical slider whose handle is dragged by touch and whose top margin maps linearly to
 * CurrentValue, from MinValue at the bottom to MaxValue at the top. The handle's touch listener
 * moves it, converts the margin to a whole value and sets CurrentValue. That setter repositions
 * the handle from the value and raises CurrentValueChanged. The optional TouchDown and TouchUp
 * commands run at the start and end of a drag. After a size change, the next layout pass
 * repositions the handle, since only then does the root have its height, and the handle is kept
 * square at the control's width.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MvvmCross.Commands;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    public sealed class VerticalSliderControl : LinearLayout, Android.Views.View.IOnTouchListener
    {
        public event System.EventHandler CurrentValueChanged;

        private readonly ViewGroup rootLayout;

        private readonly ImageView sliderHandle;

        private readonly TextView currentValueTextView;

        private int _sliderKnobActive = Resource.Drawable.slider_knob_active;

        private int _sliderKnob = Resource.Drawable.slider_knob;

        private int yDelta;

        private float currentValue;

        private int _width;

        public VerticalSliderControl(Context context)
            : this(context, null)
        {
        }

        /// <summary>
        /// Without an explicit style, the VerticalSliderStyle theme attribute supplies the
        /// defaults.
        /// </summary>
        public VerticalSliderControl(Context context, IAttributeSet attrs)
            : this(context, attrs, Resource.Attribute.VerticalSliderStyle)
        {
        }

        public VerticalSliderControl(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.VerticalSliderControlLayout, this, true);

            currentValueTextView = FindViewById<TextView>(Resource.Id.VerticalSliderControlTextView);
            sliderHandle = FindViewById<ImageView>(Resource.Id.VerticalSliderControlSliderHandle);

            // Only the handle receives touches; it is moved by changing its top margin inside its
            // RelativeLayout parent.
            sliderHandle.SetOnTouchListener(this);

            rootLayout = (ViewGroup)sliderHandle.Parent;
            this.Orientation = Orientation.Vertical;
        }

        private bool shouldRecalculateSliderKnobTopMarginDuringLayout = false;

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            if (w > 0)
            {
                // A zero width is ignored so the handle keeps its last usable size.
                _width = w;
            }
            // The root's new height is only reliable after layout, so repositioning waits for
            // OnLayout.
            shouldRecalculateSliderKnobTopMarginDuringLayout = true;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            if (shouldRecalculateSliderKnobTopMarginDuringLayout)
            {
                // The flag is cleared before refreshing so the refresh runs once per size change.
                shouldRecalculateSliderKnobTopMarginDuringLayout = false;
                RefreshHelper();
            }
        }

        public int MinValue { get; set; }

        public int MaxValue { get; set; }

        public IMvxCommand TouchUpCommand { get; set; }

        public IMvxCommand TouchDownCommand { get; set; }

        public IMvxCommand RefreshCommand { get; set; }

        public float DisplayValue
        {
            get
            {
                // Reads the value back from the text view; float.Parse throws if the text is not a
                // number in the current culture.
                return float.Parse(currentValueTextView.Text);
            }
            set
            {
                currentValueTextView.Text = value.ToString();
            }
        }

        public float CurrentValue
        {
            get
            {
                return currentValue;
            }

            set
            {
                currentValue = value;
                // Repositions the handle from the value before listeners hear about it.
                RefreshHelper();
                OnCurrentValueChanged();
            }
        }

        private void RefreshHelper()
        {
            // The handle is made square using the stored control width.
            sliderHandle.LayoutParameters.Height = _width;
            sliderHandle.LayoutParameters.Width = _width;
            FindViewById<ImageView>(Resource.Id.VerticalSliderControlSliderHandle).Visibility = ViewStates.Visible;
            var layoutParams = (RelativeLayout.LayoutParams)sliderHandle.LayoutParameters;
            // The root's width is passed as the handle height, matching the square handle; the
            // value is truncated to an int first.
            layoutParams.TopMargin = CalculateSliderKnobTopMargin(rootLayout.Height, rootLayout.Width, (int)currentValue);
            sliderHandle.LayoutParameters = layoutParams;
            sliderHandle.Visibility = ViewStates.Visible;
            rootLayout.Invalidate();
        }

        public bool Disabled
        {
            get
            {
                return !sliderHandle.Enabled;
            }

            set
            {
                sliderHandle.Enabled = !value;
                // Only the handle stops responding; the track and the label are dimmed to 40%
                // opacity.
                rootLayout.Alpha = value ? 0.4f : 1;
                currentValueTextView.Alpha = value ? 0.4f : 1;
            }
        }

        public int SliderKnob
        {
            get { return _sliderKnob; }
            set { _sliderKnob = value; }
        }

        public int SliderKnobActive
        {
            get { return _sliderKnobActive; }
            set { _sliderKnobActive = value; }
        }

        private void OnCurrentValueChanged()
        {
            if (CurrentValueChanged != null)
            {
                CurrentValueChanged(this, System.EventArgs.Empty);
            }
        }

        public void Refresh()
        {
            this.RefreshHelper();
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);

            UpdateSliderHandleLayout();
        }

        private void UpdateSliderHandleLayout()
        {
            //The click event is triggered when touching the image. However, i wanted the whole slider control to be clickable. Therefore, let all the object fill the whole layout.
            var layoutParams = (RelativeLayout.LayoutParams)sliderHandle.LayoutParameters;
            sliderHandle.LayoutParameters.Height = rootLayout.Width;
            sliderHandle.LayoutParameters.Width = rootLayout.Width;
            layoutParams.TopMargin = CalculateSliderKnobTopMargin(rootLayout.Height, rootLayout.Width, (int)this.CurrentValue);
            sliderHandle.LayoutParameters = layoutParams;
        }

        public bool OnTouch(Android.Views.View view, MotionEvent e)
        {
            // Raw screen coordinates keep the drag steady while the handle itself moves under the
            // finger.
            var y = (int)e.RawY;
            var layoutParams = (RelativeLayout.LayoutParams)view.LayoutParameters;
            // Masking drops the pointer index bits so multi-touch variants compare as plain
            // actions.
            var action = e.Action & MotionEventActions.Mask;
            switch (action)
            {
                case MotionEventActions.Down:
                    if (TouchDownCommand != null)
                    {
                        TouchDownCommand.Execute(null);
                    }
                    // Stores the finger's offset from the handle top so the handle doesn't jump to
                    // the touch point on the first move.
                    yDelta = y - layoutParams.TopMargin;
                    SetActiveIcon();
                    break;
                case MotionEventActions.Move:
                    int possibleNewMargin = System.Math.Max(y - yDelta, 0);
                    // Clamps the margin to 0..(root height - handle height), for example 0..400 px
                    // on a 500 px track with a 100 px handle.
                    possibleNewMargin = System.Math.Min(possibleNewMargin, rootLayout.Height - sliderHandle.Height);
                    layoutParams.TopMargin = possibleNewMargin;
                    break;
                case MotionEventActions.Up:
                    if (TouchUpCommand != null)
                    {
                        TouchUpCommand.Execute(null);
                    }
                    SetDefaultIcon();
                    break;
                case MotionEventActions.Cancel:
                // Any other action, such as a second pointer going down, also restores the idle
                // icon.
                default:
                    SetDefaultIcon();
                    break;
            }

            view.LayoutParameters = layoutParams;
            // Runs for every action, so Down and Up also set CurrentValue and raise
            // CurrentValueChanged. The rounded value then snaps the handle to its step position.
            this.CurrentValue = CalculateCurrentValue(rootLayout.Height, sliderHandle.Height, layoutParams.TopMargin);
            rootLayout.Invalidate();
            // Returning true keeps the move and up events coming to this listener.
            return true;
        }

        private void SetActiveIcon()
        {
            sliderHandle.SetImageResource(SliderKnobActive);
        }

        public void SetDefaultIcon()
        {
            sliderHandle.SetImageResource(SliderKnob);
            rootLayout.Invalidate();
        }

        private int CalculateCurrentValue(int totalHeight, int sliderHandleHeight, int sliderHandleTopMargin)
        {
            var sliderKnobPositionFraction = (double)sliderHandleTopMargin / (totalHeight - sliderHandleHeight);
            // Inverts the margin: track 500, handle 100, margin 300 and range 0..100 give a
            // fraction of 0.75 and a value of 100 - 75 = 25.
            return MaxValue - (int)System.Math.Round((MaxValue - MinValue) * sliderKnobPositionFraction);
        }

        private int CalculateSliderKnobTopMargin(int totalHeight, int sliderHandleHeight, int currentValue)
        {
            var pixelsPerValueUnit = (double)(totalHeight - sliderHandleHeight) / (MaxValue - MinValue);
            // Margin 0 is MaxValue at the top; with the same track, value 25 gives 400 - round(25
            // * 4) = 300.
            return totalHeight - sliderHandleHeight - (int)System.Math.Round((currentValue - MinValue) * pixelsPerValueUnit);
        }
    }
}
