using Android.Support.V4.View;

namespace Oblalin.SmartApp.View.Droid.Interfaces
{
	/// <summary>
	/// Interface for a PageIndicator.
	/// </summary>
	public interface IPageIndicator : ViewPager.IOnPageChangeListener
	{
		/// <summary>
		/// Bind the indicator to a ViewPager.
		/// </summary>
		/// <param name="view"></param>
		void SetViewPager(ViewPager view);

		/// <summary>
		/// Bind the indicator to a ViewPager.
		/// </summary>
		/// <param name="view"></param>
		/// <param name="initialPosition"></param>
		void SetViewPager(ViewPager view, int initialPosition);

		/// <summary>
		/// <para>Set the current page of both the ViewPager and indicator.</para>
		/// 
		/// <para>This must be used if you need to set the page before
		/// the views are drawn on screen (e.g., default start page).</para>
		/// </summary>
		/// <param name="item"></param>
		void SetCurrentItem(int item);

		/// <summary>
		/// <para>Set a page change listener which will receive forwarded events.</para>
		/// </summary>
		/// <param name="listener"></param>
		void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);

		/// <summary>
		/// <para>Notify the indicator that the fragment list has changed.</para>
		/// </summary>
		void NotifyDataSetChanged();
	}
}
