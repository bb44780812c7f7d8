/*
 * Draws a ring-shaped pie chart on an Android canvas. Setting SliceValues turns the numbers into
 * fractions of their sum and asks for a redraw. OnMeasure stores the centre and radius from the
 * padded measured size, and OnDraw reads them. OnDraw draws one arc per fraction, coloured from
 * ColorTable by index, then a divider line from the centre to the end of each slice. Last it draws
 * an inner disc in the background colour, which hollows out the middle. ColorTable is filled from
 * Constants.DiagramColors at construction, and any slice index past its end is drawn black.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Oblalin.SmartApp.Core.ViewModels;
using Oblalin.SmartApp.Core.ViewModels.Assist;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    public class ChartView : Android.Views.View
    {
        /// <summary>
        /// The list exactly as last assigned, kept only so the getter can return it.
        /// </summary>
        private List<float> sliceValues;

        /// <summary>
        /// Fractions of the sum that OnDraw uses. It starts as an empty list, not null, so a draw
        /// before any assignment takes the grey-disc branch.
        /// </summary>
        private List<float> normalizedValues = new List<float>();

        private readonly Paint pieCharPaint;

        private readonly Paint dividerPaint;

        private readonly Paint innerCirclePaint;

        /// <summary>
        /// Radius, centerX and centerY are written by OnMeasure and read by OnDraw. They stay 0
        /// until the view has been measured.
        /// </summary>
        private int radius;

        private int centerX;

        private int centerY;

        public List<float> SliceValues
        {
            get { return sliceValues; }
            // Normalisation happens only here, so changing the list's contents in place has no
            // effect until the list is assigned again.
            set { UpdateSliceValuesAndInvalidateChart(value); }
        }

        /// <summary>
        /// Slice i uses entry i. A replaced table takes effect at the next draw.
        /// </summary>
        public List<Color> ColorTable { get; set; }

        #region Lifecycle

        protected ChartView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChartView(Context context) : this(context, null)
        {

        }

        public ChartView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {

        }

        public ChartView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            pieCharPaint = new Paint
            {
                AntiAlias = true,
            };

            // The dividers use the background colour, so they show as gaps between slices. Their
            // width comes from a dimension resource.
            dividerPaint = new Paint
            {
                AntiAlias = true,
                Color = context.Resources.GetColor(Resource.Color.OblalinBackgroundColor),
                StrokeWidth = context.Resources.GetDimension(Resource.Dimension.OblalinDiagramDividerSize),
            };

            // This disc is also drawn in the background colour, which turns the pie into a ring.
            innerCirclePaint = new Paint
            {
                AntiAlias = true,
                Color = context.Resources.GetColor(Resource.Color.OblalinBackgroundColor),
            };

            ColorTable = new List<Color>();
            foreach (DiagramColor c in Constants.DiagramColors)
            {
                ColorTable.Add(new Color(c.Red, c.Green, c.Blue));
            }
        }

        #endregion

        #region Implementation

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            var width = MeasuredWidth - PaddingLeft - PaddingRight;
            var height = MeasuredHeight - PaddingTop - PaddingBottom;

            centerX = PaddingLeft + width / 2;
            centerY = PaddingTop + height / 2;

            // The radius is half the smaller padded side, so the circle always fits. For example,
            // a padded area of 200 by 100 gives a radius of 50.
            var min = width < height ? width : height;
            radius = min / 2;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            float offsetFraction = 0;

            List<PointF> points = new List<PointF>();

            // No data, including SliceValues never assigned, or values summing to 0 or less, draw
            // a single grey disc with one divider at 0°.
            if(normalizedValues.Any() == false)
            {
                var disabledColor = Constants.GetDisabledDiagramColor();
                pieCharPaint.Color = new Color(disabledColor.Red, disabledColor.Green, disabledColor.Blue);
                canvas.DrawArc(new RectF(centerX - radius, centerY - radius, centerX + radius, centerY + radius), 0, 360, true, pieCharPaint);
                var radian = GetRadianFromDegree(360);
                points.Add(new PointF((float)(centerX + radius * Math.Cos(radian)), (float)(centerY + radius * Math.Sin(radian))));
            }
            else
            {
                for (int i = 0; i < normalizedValues.Count; i++)
                {
                    var value = normalizedValues[i];
                    // offsetFraction accumulates fractions. For example, values 1 and 3 normalise to
                    // 0.25 and 0.75, giving arcs 0–90° and 90–360°.
                    var startAngle = 360 * offsetFraction;
                    // This is the sweep in degrees. Canvas angles start at 3 o'clock and, with y
                    // growing downward, positive angles run clockwise.
                    var angle = 360 * value;

                    pieCharPaint.Color = GetColorForSliceIndex(i);
                    canvas.DrawArc(new RectF(centerX - radius, centerY - radius, centerX + radius, centerY + radius), startAngle, angle, true, pieCharPaint);

                    // The slice's end angle becomes a point on the rim. Cos and sin on the y-down
                    // canvas turn the same way as DrawArc, so the point lands on the slice's
                    // trailing edge.
                    var radian = GetRadianFromDegree(startAngle + angle);
                    points.Add(new PointF((float)(centerX + radius * Math.Cos(radian)), (float)(centerY + radius * Math.Sin(radian))));

                    // The next slice starts where this one ended. With values 0.25 and 0.75, the
                    // second slice starts at 90°.
                    offsetFraction = offsetFraction + value;
                }
            }

            // The lines are drawn after all the arcs so that they lie on top of every slice.
            foreach (var point in points)
            {
                canvas.DrawLine(centerX, centerY, point.X, point.Y, dividerPaint);
            }

            // The inner disc has radius / 1.7. For example, a radius of 100 leaves a hole of about
            // 58.8 and a ring about 41 wide.
            var innerCircleRadius = radius / 1.7f;
            canvas.DrawOval(new RectF(centerX - innerCircleRadius, centerY - innerCircleRadius, centerX + innerCircleRadius, centerY + innerCircleRadius), innerCirclePaint);
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Degrees become radians for Math.Cos and Math.Sin. For example, 90 gives π/2.
        /// </summary>
        private static double GetRadianFromDegree(float degree)
        {
            return (degree * Math.PI / 180);
        }

        /// <summary>
        /// A null table or an index past its end falls back to black.
        /// </summary>
        private Color GetColorForSliceIndex(int index)
        {
            if (null != ColorTable && ColorTable.Count > index)
            {
                return ColorTable[index];
            }

            return Color.Black;
        }

        /// <summary>
        /// A null list, or a sum of 0 or less, leaves normalizedValues empty, so the chart draws
        /// grey. For example, [2, 2, 4] sums to 8 and becomes 0.25, 0.25, 0.5.
        /// </summary>
        private void UpdateSliceValuesAndInvalidateChart(List<float> values)
        {
            sliceValues = values;

            normalizedValues = new List<float>();
            if (null != sliceValues)
            {
                float sum = sliceValues.Sum();
                if (sum > 0)
                {
                    foreach (float value in sliceValues)
                    {
                        normalizedValues.Add(value / sum);
                    }
                }
            }

            // Invalidate schedules OnDraw on the UI thread rather than drawing straight away.
            Invalidate();
        }
        #endregion
    }
}
