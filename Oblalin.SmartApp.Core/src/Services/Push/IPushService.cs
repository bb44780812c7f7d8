/*
 * Refreshes the push device token asynchronously; callers await the returned Task.
 */
using System.Threading.Tasks;

namespace Oblalin.SmartApp.Core.Services.Push
{
	public interface IPushService
	{
		Task UpdateDeviceToken();
	}
}
