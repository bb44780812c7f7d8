// Stand-in for MvvmCross's Android BindingInflate: inflates a layout with the owner's LayoutInflater (there is no layout XML here, so nothing in it to bind).
using Android.App;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Fragment = Android.Support.V4.App.Fragment;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public static class MvxAndroidBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            var context = owner as Context ?? (owner as Fragment)?.Activity ?? Application.Context;
            return LayoutInflater.FromContext(context).Inflate(resourceId, viewGroup);
        }
    }
}
