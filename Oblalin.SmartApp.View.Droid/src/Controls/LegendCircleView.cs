/*
 * Draws one filled circle centred in the view's padded area, used as a colour swatch. SetColor
 * picks a colour by index from ColorTable and redraws. The table is filled from
 * Constants.DiagramColors in the same way as in ChartView, so index n with the default tables
 * matches slice n there. The circle's size comes from a dimension resource, not from the view
 * size.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

using Oblalin.SmartApp.Core.ViewModels;
using Oblalin.SmartApp.Core.ViewModels.Assist;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    public class LegendCircleView : Android.Views.View
    {
        /// <summary>
        /// Half the dimension resource. It does not shrink if the view is smaller than the circle.
        /// </summary>
        private readonly float circleRadius;

        private readonly Paint circlePaint;

        /// <summary>
        /// Kept alongside circlePaint.Color. SetColor updates both, and drawing reads only the
        /// paint.
        /// </summary>
        private Color circleColor;

        private int centerX;

        private int centerY;

        public List<Color> ColorTable { get; set; }

        #region Lifecycle

        public LegendCircleView(Context context) : this(context, null)
        {
        }

        public LegendCircleView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public LegendCircleView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            circlePaint = new Paint
            {
                AntiAlias = true,
            };

            circleRadius = context.Resources.GetDimension(Resource.Dimension.OblalinLegendCircleSize) / 2;
            circleColor = Color.Black;
            ColorTable = new List<Color>();

            foreach (DiagramColor c in Constants.DiagramColors)
            {
                ColorTable.Add(new Color(c.Red, c.Green, c.Blue));
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Only the centre is derived from the measured size. It is 0,0 until the view has been
        /// measured.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            var width = MeasuredWidth - PaddingLeft - PaddingRight;
            var height = MeasuredHeight - PaddingTop - PaddingBottom;

            centerX = PaddingLeft + width / 2;
            centerY = PaddingTop + height / 2;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            canvas.DrawOval(new RectF(centerX - circleRadius, centerY - circleRadius, centerX + circleRadius, centerY + circleRadius), circlePaint);
        }

        /// <summary>
        /// An index past the table's end, or a null table, gives black. Invalidate then schedules a
        /// redraw.
        /// </summary>
        public void SetColor(int colorIndex)
        {
            circleColor = GetColorForIndex(colorIndex);
            circlePaint.Color = circleColor;
            Invalidate();
        }

        #endregion

        #region Private Methods

        private Color GetColorForIndex(int index)
        {
            if (null != ColorTable && ColorTable.Count > index)
            {
                return ColorTable[index];
            }

            return Color.Black;
        }

        #endregion
    }
}
