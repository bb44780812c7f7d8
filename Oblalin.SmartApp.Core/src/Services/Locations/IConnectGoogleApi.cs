/*
 * Single-call hook that connects the Google API client.
 */
namespace Oblalin.SmartApp.Core.Services.Locations
{
	public interface IConnectGoogleApi
	{
		void ConnectGoogleApiClient();
	}
}
