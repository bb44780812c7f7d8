/*
 * Builds one row per bass and treble program item inside a given container. Each row shows the
 * name, the bass text, the treble text and an optional icon. Assigning ProgramItems stores the
 * list and rebuilds all rows immediately.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Services;
using System.Collections.Generic;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
	public class ProgramPlusItemsInflater
	{
        private readonly Context context;
        private readonly ViewGroup parent;
		private List<PlusProgramItem> _programItems;

		public ProgramPlusItemsInflater(Context context, ViewGroup parent)
        {
            this.context = context;
            this.parent = parent;
        }

		public List<PlusProgramItem> ProgramItems
		{
			get { return _programItems; }
			// The value must not be null, since Inflate iterates it without a check. An empty list
			// leaves the container empty.
			set
			{
				_programItems = value;
				Inflate(value);
			}
		}

        private void Inflate(List<PlusProgramItem> items)
        {
			// Existing rows are dropped first, so each assignment replaces the old rows rather
			// than adding to them.
			parent.RemoveAllViewsInLayout();
            foreach (var item in items)
            {
				// The row is inflated detached, with attachToRoot false, and added explicitly by
				// AddView after its fields are filled.
				var view = LayoutInflater.FromContext(context).Inflate(Resource.Layout.ProgramPlusItemRow, parent, false);
				var programNameTextView = view.FindViewById<TextView>(Resource.Id.ProgramName);
				var bassTextView = view.FindViewById<TextView>(Resource.Id.Bass);
				var trebleTextView = view.FindViewById<TextView>(Resource.Id.Treble);
				var iconImageView = view.FindViewById<ImageView>(Resource.Id.ProgramIcon);

				programNameTextView.Text = item.Name;
				bassTextView.Text = item.Bass;
				trebleTextView.Text = item.Treble;

				// The icon name is turned into a drawable resource id at runtime. A row without a
				// name keeps its layout's default image.
				if(item.ProgramIcon != null)
				{
					var resourceId = ImageHelper.GetAndroidDrawableResourceIdByName(item.ProgramIcon, context);
					iconImageView.SetImageResource(resourceId);
				}

				parent.AddView(view);
			}
		}
	}
}
