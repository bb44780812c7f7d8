/*
 * Indicator drawing styles, with fixed values None 0, Triangle 1 and Underline 2.
 */
namespace Oblalin.SmartApp.View.Droid
{
	public enum IndicatorStyle
	{
		None = 0,
		Triangle = 1,
		Underline = 2
	}
}
