// Stand-in for Android's view enums (Android.Views): the members the app names, with Android's values.
using System;

namespace Android.Views
{
    /// <summary>
    /// MeasureSpecMode values occupy the top two bits, which View.MeasureSpec combines with a size
    /// held in the low 30 bits.
    /// </summary>
    public enum Axis
    {
        X = 0,
        Y = 1,
    }

    [Flags]
    public enum GravityFlags
    {
        Right = 5,
        CenterVertical = 16,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 0x40000000,
        AtMost = unchecked((int)0x80000000),
    }

    [Flags]
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        Scroll = 8,
        Mask = 255,
    }

    public enum TextAlignment
    {
        Center = 4,
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
    }
}
