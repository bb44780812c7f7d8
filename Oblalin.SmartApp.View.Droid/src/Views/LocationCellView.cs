/*
 * A list cell shows a location name on a foreground layout that the user can drag sideways to
 * uncover a delete button underneath. The cell intercepts every touch, so its children never
 * receive one. OnInterceptTouchEvent records the starting X in parent coordinates, and OnTouch
 * then moves the layout whenever the finger travels more than TOUCH_TOLERANCE. On release without
 * a drag, the tap runs the delete command if the button is uncovered and was hit, and runs the
 * edit command otherwise. SetBindings connects the name and both commands to a LocationListItem,
 * and BindingContext must be set before it is called.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.ViewModels.Programs.Edit;
using Oblalin.SmartApp.Core.ViewModels.Programs.Edit.BassAndTreble;
using Oblalin.SmartApp.View.Droid.Services;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Support.V7.AppCompat.Widget;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace Oblalin.SmartApp.View.Droid.Views
{
    using View = global::Android.Views.View;

    public sealed class LocationCellView : LinearLayout, IMvxBindingContextOwner, IMvxView, GestureDetector.IOnGestureListener, View.IOnTouchListener
    {
        /// <summary>
        /// Filled in by SetBindings and may still be null, so HandleTouchUpEvent checks both
        /// commands before running them.
        /// </summary>
        public IMvxCommand EditLocationCommand { get; set; }
        public IMvxCommand DeleteLocationCommand { get; set; }

        /// <summary>
        /// Measured in pixels, it serves as the drag threshold and also as the slack in
        /// IsLocationReadyForDeletion.
        /// </summary>
        private const double TOUCH_TOLERANCE = 10.9;

        private View layoutBehindImageAndLocationsControl;

        private TextView textViewLocationName;

        private View buttonDeleteLocation;

        /// <summary>
        /// Kept in the parent's coordinates (Left plus the touch X), so values from
        /// OnInterceptTouchEvent and OnTouch can be compared.
        /// </summary>
        private float lastTouchX;

        /// <summary>
        /// Reflects only the most recent move event, and a release is treated as a tap when it is
        /// false.
        /// </summary>
        private bool isScrolling;

        /// <summary>
        /// The JNI handle constructor wraps a view that is already inflated, so it only looks up
        /// the existing children.
        /// </summary>
        public LocationCellView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            layoutBehindImageAndLocationsControl = FindViewById(Resource.Id.viewLocationCellFrameLayoutImageAndLocationsRedLocationImageAndText);
            textViewLocationName = (TextView)FindViewById(Resource.Id.viewLocationCellTextViewLocationName);
            buttonDeleteLocation = FindViewById(Resource.Id.viewLocationCellImageButtonDelete);
            // The listener is what routes the intercepted events into OnTouch.
            SetOnTouchListener(this);
        }

        public LocationCellView(Context context) : base(context)
        {
            InflateView();
            SetOnTouchListener(this);
        }

        public LocationCellView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InflateView();
            SetOnTouchListener(this);
        }

        public LocationCellView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            InflateView();
            SetOnTouchListener(this);
        }

        public LocationCellView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            InflateView();
            SetOnTouchListener(this);
        }

        /// <summary>
        /// Bound to the location name through SetBindings.
        /// </summary>
        public string Text
        {
            get
            {
                return textViewLocationName.Text;
            }
            set
            {
                textViewLocationName.Text = value;
            }
        }

        /// <summary>
        /// CreateBindingSet in SetBindings works through this context, so it has to be assigned
        /// first.
        /// </summary>
        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext { get; set; }

        public IMvxViewModel ViewModel { get; set; }

        /// <summary>
        /// These gesture-listener methods only return true or do nothing, and all real touch
        /// handling happens in OnTouch.
        /// </summary>
        public bool OnDown(MotionEvent e)
        {
            return true;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return true;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return true;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return true;
        }

        public new bool OnTouch(View v, MotionEvent e)
        {
            // Masking removes the pointer-index bits, so multi-touch variants match the same
            // cases.
            switch (e.Action & MotionEventActions.Mask)
            {
                case MotionEventActions.Move:
                case MotionEventActions.Scroll:
                    // Adding v.Left puts the touch into the parent's coordinates, the same space
                    // lastTouchX is stored in.
                    float currentPosition = v.Left + e.GetX();
                    // Example: with lastTouchX at 100, a move to 105 differs by 5, which is under
                    // 10.9, so nothing moves; a move to 115 differs by 15, so the layout shifts by
                    // that amount.
                    if (Math.Abs(lastTouchX - currentPosition) > TOUCH_TOLERANCE)
                    {
                        MoveLayoutBehindImageAndLocationsToPosition(currentPosition);
                        // lastTouchX only advances after a real move, so several small moves add
                        // up until together they pass the tolerance.
                        lastTouchX = currentPosition;
                        isScrolling = true;
                    }
                    else
                    {
                        // A drag whose last move stays within tolerance therefore ends as a tap
                        // when the finger lifts.
                        isScrolling = false;
                    }

                    return true;
                case MotionEventActions.Up:

                    if (!isScrolling)
                    {
                        // Passes X relative to the cell, not the parent, so it can be compared
                        // directly with the delete button's edges.
                        HandleTouchUpEvent((int)e.GetX());
                    }

                    return true;
                // Outside touches are consumed without changing any state.
                case MotionEventActions.Outside:

                    return true;
                default:
                    // Down and any other unlisted action reset the flag, so a new gesture starts
                    // out as a possible tap.
                    isScrolling = false;
                    return true;
            }
        }

        /// <summary>
        /// Binds Text to the item's location name and the two command properties to the item's edit
        /// and delete commands.
        /// </summary>
        public void SetBindings()
        {
            var set = this.CreateBindingSet<LocationCellView, LocationListItem>();

            set.Bind(this)
               .For(v => v.Text)
               .To(vm => vm.LocationItem.Name);

            set.Bind(this)
               .For(v => v.EditLocationCommand)
               .To(vm => vm.EditCommand);

            set.Bind(this)
               .For(v => v.DeleteLocationCommand)
               .To(vm => vm.DeleteCommand);

            set.Apply();
        }

        /// <summary>
        /// Returning true for every action takes all touches away from the children, which is why
        /// the delete button is hit-tested by hand in HandleTouchUpEvent.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            switch (ev.Action & MotionEventActions.Mask)
            {
                case MotionEventActions.Down:
                case MotionEventActions.Move:
                case MotionEventActions.Scroll:
                    // Seeds lastTouchX in parent coordinates, which gives OnTouch its reference
                    // point for measuring the drag.
                    lastTouchX = Left + ev.GetX();
                    return true;
                default:
                    return true;
            }
     
        }

        private void HandleTouchUpEvent(int touchCoordinateInX)
        {
            // Delete runs only when the button is uncovered and X lies strictly between its left
            // and right edges; every other tap, including one on a covered button, runs edit.
            if (IsLocationReadyForDeletion() && buttonDeleteLocation.Left < touchCoordinateInX && touchCoordinateInX < buttonDeleteLocation.Right)
            {
                if (DeleteLocationCommand != null)
                {
                    DeleteLocationCommand.Execute();
                }
            }
            else
            {
                if (EditLocationCommand != null)
                {
                    EditLocationCommand.Execute();
                }
            }
        }

        private bool IsLocationReadyForDeletion()
        {
            // Example: with the layout at X -80 and width 400, its right edge is at 320, and 320
            // minus 10.9 is 309.1, so a button starting at 310 counts as uncovered. Being within
            // tolerance of the fully slid position is therefore enough.
            return layoutBehindImageAndLocationsControl.GetX() + layoutBehindImageAndLocationsControl.Width - TOUCH_TOLERANCE < buttonDeleteLocation.Left;
        }

        private void InflateView()
        {
            LayoutInflater layoutInflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);

            // Attaching to this view makes the layout's children children of the cell, which is
            // what lets the FindViewById calls below find them.
            layoutInflater.Inflate(Resource.Layout.viewLocationCell, this, true);

            Clickable = true;

            layoutBehindImageAndLocationsControl = FindViewById(Resource.Id.viewLocationCellFrameLayoutImageAndLocationsRedLocationImageAndText);
            textViewLocationName = (TextView)FindViewById(Resource.Id.viewLocationCellTextViewLocationName);
            buttonDeleteLocation = FindViewById(Resource.Id.viewLocationCellImageButtonDelete);
        }

        /// <summary>
        /// Clamps the foreground layout to a horizontal position between its rest position and the
        /// delete button's left edge.
        /// </summary>
        private void MoveLayoutBehindImageAndLocationsToPosition(float position)
        {
            // Shifts the current X by the finger's travel; for example, X 0 with lastTouchX 200
            // and position 150 gives -50.
            float finalPosition = layoutBehindImageAndLocationsControl.GetX() - (lastTouchX - position);
            float rightPosition = layoutBehindImageAndLocationsControl.Right + finalPosition;
            if (rightPosition > Right)
            {
                // Dragged past the cell's right edge, the layout snaps back to its rest position.
                layoutBehindImageAndLocationsControl.SetX(Left);
            }
            else if (rightPosition < buttonDeleteLocation.Left)
            {
                // Dragged too far left, the layout stops with its right edge on the delete
                // button's left edge.
                layoutBehindImageAndLocationsControl.SetX(buttonDeleteLocation.Left - layoutBehindImageAndLocationsControl.Width);
            }
            else
            {
                layoutBehindImageAndLocationsControl.SetX(finalPosition);
            }
        } 
    }
}
