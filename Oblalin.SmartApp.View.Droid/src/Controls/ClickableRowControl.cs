/*
 * A horizontal row control that inflates a layout holding a text view and an image view into
 * itself. It sets the image from an optional custom XML attribute and exposes the text and its
 * gravity as properties. The two-argument constructor passes a theme attribute as the default
 * style, so rows can be styled from the theme.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.View.Droid.Services;

namespace Oblalin.SmartApp.View.Droid.Controls
{
    public class ClickableRowControl : LinearLayout
    {
        private readonly TextView textView;

        private readonly ImageView imageView;

        public ClickableRowControl(Context context) : this(context, null)
        {

        }

        public ClickableRowControl(Context context, IAttributeSet attrs) : this(context, attrs, Resource.Attribute.ClickableRowControlStyle)
        {

        }

        public ClickableRowControl(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            var layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Inflating with attachToRoot set to true adds the children directly to this
            // LinearLayout. That lets the FindViewById calls below find them, and it must happen
            // before ProcessCustomAttributes uses imageView.
            layoutInflater.Inflate(Resource.Layout.ClickableRowControl, this, true);
            textView = FindViewById<TextView>(Resource.Id.clickableRowText);
            imageView = FindViewById<ImageView>(Resource.Id.clickableRowImage);

            ProcessCustomAttributes(attrs);

            Orientation = Orientation.Horizontal;
            Background = Resources.GetDrawable(Resource.Drawable.textview_border);
        }

        private void ProcessCustomAttributes(IAttributeSet attrs)
        {
            // IndexCount and GetIndex cover only the attributes actually set in XML. The using
            // block disposes the typed array afterwards.
            using (var typedArray = Context.ObtainStyledAttributes(attrs, Resource.Styleable.ClickableRowControl))
            {
                int count = typedArray.IndexCount;
                for (int i = 0; i < count; i++)
                {
                    int attr = typedArray.GetIndex(i);
                    if (attr == Resource.Styleable.ClickableRowControl_ImageSource)
                    {
                        // The attribute's text is treated as a drawable name, and ImageHelper
                        // resolves it against this context.
                        imageView.SetImageDrawable(ImageHelper.GetDrawableByName(typedArray.GetText(attr), Context));
                    }
                }
            }
        }

        /// <summary>
        /// Text and TextGravityFlags read and write the inner TextView directly. They hold no state
        /// of their own.
        /// </summary>
        public string Text
        {
            get { return textView.Text; }
            set { textView.Text = value; }
        }

        public GravityFlags TextGravityFlags
        {
            get { return textView.Gravity; }
            set { textView.Gravity = value; }
        }
    }
}
