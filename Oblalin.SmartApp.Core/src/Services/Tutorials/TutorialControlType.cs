/*
 * Tutorial controls; Unknown is zero and SkipToLastPage is one.
 */
namespace Oblalin.SmartApp.Core.Services.Tutorials
{
	public enum TutorialControlType
	{
		Unknown,
		SkipToLastPage
	}
}
