/*
 * Turns a list of program items into rows inside a given container. Each row shows the name, the
 * usage text, a colored legend circle and an optional icon. Setting ProgramItems stores the list
 * and rebuilds every row at once, so the container always matches the last list assigned.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Controls;
using Oblalin.SmartApp.View.Droid.Services;
using System.Collections.Generic;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
	public class ProgramItemsInflater
	{
        private readonly Context context;
        private readonly ViewGroup parent;
		/// <summary>
		/// This only holds the last assigned list. Changing the list's contents later does not
		/// redraw the rows; only assigning ProgramItems again does.
		/// </summary>
		private List<ProgramListItem> _programItems;

		public ProgramItemsInflater(Context context, ViewGroup parent)
        {
            this.context = context;
            this.parent = parent;
        }

		public List<ProgramListItem> ProgramItems
		{
			get { return _programItems; }
			// The list must not be null, because Inflate enumerates it directly. An empty list
			// just clears the container.
			set
			{
				_programItems = value;
				Inflate(value);
			}
		}

        private void Inflate(List<ProgramListItem> items)
        {
			// Old rows are cleared first, so assigning again replaces the rows instead of adding
			// to them.
			parent.RemoveAllViewsInLayout();
            foreach (var item in items)
            {
                // Inflating with attachToRoot false gives layout parameters from the parent
                // without adding the row. The row is added at the end of the loop.
                var view = LayoutInflater.FromContext(context).Inflate(Resource.Layout.ProgramItemRow, parent, false);
                var programNameTextView = view.FindViewById<TextView>(Resource.Id.ProgramName);
				var usageTextView = view.FindViewById<TextView>(Resource.Id.ProgramUsage);
                var iconImageView = view.FindViewById<ImageView>(Resource.Id.ProgramIcon);
				var legendCircleView = view.FindViewById<LegendCircleView>(Resource.Id.ProgramCircle);

                programNameTextView.Text = item.Name;
                usageTextView.Text = item.ProgramUsage;
				legendCircleView.SetColor(item.ColorIndex);

                // When there is no icon name, the row keeps whatever image its layout defines.
                if (item.ProgramIconImage != null)
                {
                    var resourceId = ImageHelper.GetAndroidDrawableResourceIdByName(item.ProgramIconImage, context);
                    iconImageView.SetImageResource(resourceId);
                }

                parent.AddView(view);
            }
        }
	}
}
