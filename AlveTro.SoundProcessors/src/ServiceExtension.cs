using Oblalin.SmartApp.LowLevel.Common;
using System.Linq;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Extension methods for interface <see cref="IService"/>
	/// </summary>
	internal static class ServiceExtension
	{
		/// <summary>
		/// The Oblalin specific service
		/// </summary>
		/// <param name="services">Array of services</param>
		/// <returns>Oblalin specific service</returns>
		public static IService GetOblalinSoundProcessorService(this IService[] services)
		{
			// Returns null when the list is null, empty, or has no matching service.
			return services.GetServiceByUuid(ISoundProcessors.ServiceConstants.GN_SERVICE);
		}

		/// <summary>
		/// The Oblalin PFive specific service
		/// </summary>
		/// <param name="services">Array of services</param>
		/// <returns>Oblalin PFive specific service</returns>
		public static IService GetOblalinPFiveSoundProcessorService(this IService[] services)
		{
			return services.GetServiceByUuid(ISoundProcessors.ServiceConstants.GN_P_FIVE_SERVICE);
		}

		/// <summary>
		/// The device information service
		/// </summary>
		/// <param name="services">Array of services</param>
		/// <returns>The device information service is connected.</returns>
		public static IService GetDeviceInformationService(this IService[] services)
		{
			// 180A and 1800 are the Bluetooth SIG short UUIDs for Device Information and Generic
			// Access.
			return services.GetServiceByUuid(ISoundProcessors.ServiceConstants.DEVICE_INFORMATION_SERVICE);
		}

		/// <summary>
		/// The generic access service is connected.
		/// </summary>
		/// <param name="services">Array of services</param>
		/// <returns>The generic access service is connected.</returns>
		public static IService GetGapService(this IService[] services)
		{
			return services.GetServiceByUuid(ISoundProcessors.ServiceConstants.GAP_SERVICE);
		}

		/// <summary>
		/// Gets the generic attribute service is connected.
		/// </summary>
		/// <param name="services">Array of services</param>
		/// <returns>The generic attribute service is connected.</returns>
		public static IService GetGattService(this IService[] services)
		{
			// Despite the name, this is a 128-bit custom UUID, not the SIG Generic Attribute
			// service.
			return services.GetServiceByUuid(ISoundProcessors.ServiceConstants.GATT_SERVICE);
		}

		/// <summary>
		/// The service by UUID.
		/// </summary>
		/// <param name="services">The services.</param>
		/// <param name="serviceUuid">The service UUID.</param>
		/// <returns>The service with the specified UUIDif is available is connected.</returns>
		public static IService GetServiceByUuid(this IService[] services, string serviceUuid)
		{
			if (services == null || !services.Any())
			{
				return null;
			}

			// Null services and null UUIDs are skipped; the comparison ignores case, and the first
			// match wins.
			return services.FirstOrDefault(service =>
				service != null
				&& service.UUID != null
				&& string.Equals(service.UUID, serviceUuid, System.StringComparison.CurrentCultureIgnoreCase));
		}
	}
}
