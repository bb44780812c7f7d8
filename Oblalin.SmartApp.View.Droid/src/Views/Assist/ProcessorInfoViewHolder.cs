using Android.Content;
using Android.Views;
using Android.Widget;
using Audiology.General;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Controls;
using MvvmCross.Binding.BindingContext;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
	/// <summary>
	/// Inflates one side's panel of the system info screen into a parent and adds its bindings to
	/// the screen's binding set; the caller applies the set.
	/// </summary>
	public class ProcessorInfoViewHolder
	{
		private readonly Context context;
		private readonly MvxFluentBindingDescriptionSet<SoundprocessorInfoView, SoundprocessorInfoViewModel> set;

		public ProcessorInfoViewHolder(Context context, MvxFluentBindingDescriptionSet<SoundprocessorInfoView, SoundprocessorInfoViewModel> set)
		{
			this.context = context;
			this.set = set;
		}

		/// <summary>
		/// The panel shows SideSecond when second is true and SideFirst otherwise, whichever ear
		/// that is; the panel's title names the ear.
		/// </summary>
		public void InflateInfo(Side side, ViewGroup parent, bool second)
		{
			var view = LayoutInflater.FromContext(context).Inflate(Resource.Layout.ProcessorInfoView, parent, false);
			var sidePath = second ? "SideSecond." : "SideFirst.";

			set.Bind(view.FindViewById<TextView>(Resource.Id.textProcessorTitle)).To(sidePath + "DeviceTitleText");
			set.Bind(view.FindViewById<TextView>(Resource.Id.textModel)).To(sidePath + "Model");
			set.Bind(view.FindViewById<TextView>(Resource.Id.textSerialnumber)).To(sidePath + "SerialNumber");
			set.Bind(view.FindViewById<TextView>(Resource.Id.textFittingDateLabel)).To(sidePath + "LastFittingDateText");
			set.Bind(view.FindViewById<TextView>(Resource.Id.textFittingDateValue)).To(sidePath + "FittingDate");
			set.Bind(view.FindViewById<TextView>(Resource.Id.textTotalUsageLabel)).To(sidePath + "TotalUsageText");
			set.Bind(view.FindViewById<TextView>(Resource.Id.textTotalUsageValue)).To(sidePath + "TotalUsageHours");
			set.Bind(view.FindViewById<ChartView>(Resource.Id.chart)).For(v => v.SliceValues).To(sidePath + "DiagramData");
			set.Bind(new ProgramItemsInflater(context, view.FindViewById<ViewGroup>(Resource.Id.programsContainer))).For(v => v.ProgramItems).To(sidePath + "Programs");
			set.Bind(new ProgramPlusItemsInflater(context, view.FindViewById<ViewGroup>(Resource.Id.plusProgramsContainer))).For(v => v.ProgramItems).To(sidePath + "PlusPrograms");

			parent.AddView(view);
		}
	}
}
