/*
 * Page kinds; Common is 1, so a zero default matches no member.
 */
namespace Oblalin.SmartApp.Core.Services.Tutorials
{
	public enum TutorialPageType
	{
		Common = 1,
		Refit
	}
}
