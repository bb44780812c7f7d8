/*
 * Builds one tutorial page for the pager. It inflates the bound page layout, then fills
 * CustomImage with the drawable named by the page's view model, which must be a TutorialPageItem.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Widget;
using Oblalin.SmartApp.Core.Services.Tutorials;
using Oblalin.SmartApp.View.Droid.Services;
using MvvmCross.Droid.Support.V4;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
    [Activity(Name = "oblalin.smartapp.view.droid.views.assist.TutorialScreenFragment")]
    public class TutorialScreenFragment : MvxFragment
    {
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The layout is inflated through MvvmCross with no root, so bindings in TutorialPage
            // attach to this fragment's view model.
            return this.BindingInflate(Resource.Layout.TutorialPage, null);
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var customImage = (ImageView)view.FindViewById(Resource.Id.CustomImage);
            // This cast only succeeds because TutorialSlideView assigns a TutorialPageItem as each
            // fragment's view model.
            var tutorialPageItem = (TutorialPageItem)ViewModel;

            if (!string.IsNullOrEmpty(tutorialPageItem.ImageName))
            {
				var drawableName = ImageHelper.GetResourceFilePathWithoutIosCharacters(tutorialPageItem.ImageName);
				// The drawable is found by reflection on Resource.Drawable, so the converted name
				// must exactly match a generated field name. An empty ImageName skips this and
				// keeps the layout's image.
				var drawableId = typeof(Resource.Drawable).GetField(drawableName).GetValue(null);
				customImage.SetImageResource((int)drawableId);
			}
		}
	}
}
