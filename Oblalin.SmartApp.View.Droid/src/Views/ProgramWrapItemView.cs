/*
 * Draws a vertical icon-and-label tile for one program choice and ties it to a ProgramWrapItem
 * view model through SetBindings. The bound selection flag restyles the tile, swapping the circle
 * colour, the text colour and an icon drawable looked up by name from the view model's icon path.
 * The view listens to its own touches: a press and release whose horizontal positions differ by
 * less than the swipe threshold runs TapCommand, unless the tile is already selected. A long press
 * runs LongTapCommand. Because the selection setter reads its icon path from ViewModel, ViewModel
 * must hold a ProgramWrapItem before IsSelected is set.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Programs.Selection;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.View.Droid.Views
{
    public class ProgramWrapItemView : LinearLayout, IMvxBindingContextOwner, MvvmCross.Views.IMvxView, MvvmCross.Base.IMvxDataConsumer, global::Android.Views.View.IOnTouchListener, IJavaObject, IDisposable, global::Android.Views.View.IOnLongClickListener
    {
        /// <summary>
        /// For example, a press at x=40 and a release at x=170 differ by 130, which counts as a
        /// tap. A release at x=200 differs by 160 and counts as a swipe.
        /// </summary>
        const int SWIPE_DISTANCE_IN_PIXELS = 150;

        private static readonly Color SELECTED_STATE_TEXT_COLOR = Color.Black;
        private static readonly Color NORMAL_STATE_TEXT_COLOR = Color.White;

        private ImageView imageView;
        private TextView textView;

        // TapCommand for tap and LongTapCommand for long tap.
        // For ref: https://www.mvvmcross.com/documentation/fundamentals/commands-two-kinds-actions?scroll=3217

        public IMvxCommand TapCommand { get; set; }

        public IMvxCommand LongTapCommand { get; set; }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext { get; set; }

        public IMvxViewModel ViewModel { get; set; }

        private bool isDisabled;
        private bool isSelected;
        /// <summary>
        /// Only x positions are kept, so vertical movement never affects whether a touch counts as
        /// a tap.
        /// </summary>
        private float touchDownPositionInX;
        private float touchUpPositionInX;

        /// <summary>
        /// The JNI handle constructor wraps a view that is already inflated, so it only looks up
        /// the existing children and listens to the view again.
        /// </summary>
        public ProgramWrapItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            imageView = FindViewById<ImageView>(Resource.Id.imageView);
            textView = FindViewById<TextView>(Resource.Id.textView);
            this.SetOnTouchListener(this);
            this.SetOnLongClickListener(this);
        }

        public ProgramWrapItemView(Context context) : base(context)
        {
            InflateViewAndSetDefaultUiSettings();
        }

        public ProgramWrapItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InflateViewAndSetDefaultUiSettings();
        }

        public ProgramWrapItemView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            InflateViewAndSetDefaultUiSettings();
        }

        public ProgramWrapItemView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            InflateViewAndSetDefaultUiSettings();
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                // The tile is restyled on every assignment, even when the value does not change.
                isSelected = value;

                // The cast throws if ViewModel is not a ProgramWrapItem, and a null ViewModel
                // fails here before any styling is done.
                var iconFileNameWithoutExtension = Services.ImageHelper.GetResourceFilePathWithoutIosCharacters(GetIconFilePathFromViewModel());
                // GetIdentifier returns 0 when no drawable has this name.
                int iconResourceId = GetResourceIdFromResourceName(iconFileNameWithoutExtension);

                var gradientCircleRadius = Resources.GetDimensionPixelSize(Resource.Dimension.ProgramPage_GradientCircle_Radius);
                if (isSelected)
                {
                    // A new drawable is built on every assignment instead of reusing the previous
                    // background.
                    SetBackgroundDrawable(GetGradientDrawableWithRadiusAndColor(
                        gradientCircleRadius,
                        Resources.GetColor(Resource.Color.ProgramPageWrapIconCircleSelectedColor)
                        ));
                    textView.SetTextColor(SELECTED_STATE_TEXT_COLOR);
                }
                else
                {
                    SetBackgroundDrawable(GetGradientDrawableWithRadiusAndColor(
                        gradientCircleRadius,
                        Resources.GetColor(Resource.Color.ProgramPageWrapIconCircleNormalColor)
                        ));
                    textView.SetTextColor(NORMAL_STATE_TEXT_COLOR);
                }

                imageView.SetImageResource(iconResourceId);
            }
        }

        public bool IsDisabled
        {
            get
            {
                return isDisabled;
            }
            set
            {
                // Assigning the current value again does nothing, so alpha and Enabled are written
                // only on a real change.
                if (isDisabled != value)
                {
                    isDisabled = value;

                    Alpha = value ? 0.5f : 1.0f;
                    Enabled = !value;
                }
            }
        }

        public string IconFilePath { get; set; }

        public string Text
        {
            get
            {
                return textView.Text;
            }
            set
            {
                textView.Text = value;
            }
        }

        public void SetBindings()
        {
            // Bindings resolve against ProgramWrapItem, and the label comes from the nested Item's
            // DisplayName, not from the wrapper.
            var set = this.CreateBindingSet<ProgramWrapItemView, ProgramWrapItem>();

            set.Bind(this).For(v => v.Text).To(vm => vm.Item.DisplayName);

            // Each update of this binding goes through the IsSelected setter, which restyles the
            // tile.
            set.Bind(this).For(v => v.IsSelected).To(vm => vm.IsSelected);

            set.Bind(this).For(v => v.TapCommand).To(x => x.HandleTapCommand);

            set.Bind(this).For(v => v.LongTapCommand).To(x => x.HandleLongTapCommand);

            // None of the bindings above take effect until Apply is called.
            set.Apply();
        }

        public bool OnTouch(global::Android.Views.View v, MotionEvent e)
        {
            // Masking removes the pointer-index bits, so extra pointers going down or up do not
            // match the Down or Up cases.
            switch (e.Action & MotionEventActions.Mask)
            {
                case MotionEventActions.Down:
                    touchDownPositionInX = e.GetX();
                    break;

                case MotionEventActions.Up:
                    touchUpPositionInX = e.GetX();
                    if (Math.Abs(touchDownPositionInX - touchUpPositionInX) < SWIPE_DISTANCE_IN_PIXELS)
                    {
                        // Tapping a tile that is already selected leaves TapCommand unexecuted.
                        if (IsSelected)
                        {
                            return false;
                        }

                        // If TapCommand is not bound, the tap is ignored.
                        TapCommand?.Execute();
                    }
                    break;
            }

            // Returning false lets the view's own touch handling run as well, so long-press
            // detection works and the clickable tile keeps receiving the rest of the gesture up to Up.
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Bindings are cleared before the base dispose so that view model updates no longer
            // reach this view once it is being torn down.
            this.ClearAllBindings();
            base.Dispose(disposing);
        }

        public bool OnLongClick(global::Android.Views.View v)
        {
            LongTapCommand?.Execute();
            // Returning true marks the long press as consumed.
            return true;
        }

        /// <summary>
        /// The layout is inflated with attachToRoot set to true, so its icon and text views become
        /// direct children of this LinearLayout. The lookups below depend on that.
        /// </summary>
        private void InflateViewAndSetDefaultUiSettings()
        {
            ((LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.ProgramWrapItem, this, true);

            // Without LongClickable, Android never calls OnLongClick.
            LongClickable = true;
            Clickable = true;
            TextAlignment = TextAlignment.Center;

            Orientation = global::Android.Widget.Orientation.Vertical;

            imageView = FindViewById<ImageView>(Resource.Id.imageView);
            textView = FindViewById<TextView>(Resource.Id.textView);

            this.SetOnTouchListener(this);
            this.SetOnLongClickListener(this);
        }

        /// <summary>
        /// A result of 0 means there is no drawable with this name in the app package.
        /// </summary>
        private int GetResourceIdFromResourceName(string resourceName)
        {
            return Context.Resources.GetIdentifier(resourceName, "drawable", Context.PackageName);
        }

        private string GetIconFilePathFromViewModel()
        {
            return ((ProgramWrapItem)ViewModel).IconFilePath;
        }

        /// <summary>
        /// The default GradientDrawable shape is a rectangle, so the radius rounds its corners. The
        /// drawable only looks circular when the view is a square of side twice the radius.
        /// </summary>
        private static GradientDrawable GetGradientDrawableWithRadiusAndColor(int radius, Color color)
        {
            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetColor(color);
            gradientDrawable.SetCornerRadius(radius);
            return gradientDrawable;
        }
    }
}
