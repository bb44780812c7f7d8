/*
 * Named tutorial sets; Unknown is zero and the default.
 */
namespace Oblalin.SmartApp.Core.Services.Tutorials
{
	public enum TutorialCollectionType
	{
        Unknown,
		AssistTutorial,
		GettingStartedPairing,
		Connecting,
		Refit,
		LocateDevice
	}
}
