/*
 * Carries what was found about a sound processor during detection: identity, version, side and
 * pairing details, and the peripheral objects used to reach it. The constructor assigns each
 * argument to a property with a private setter. Nothing in the class changes those properties
 * afterwards, so an instance keeps the values it was built with.
 */
using Audiology.General;
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
	public class DetectInformation : IDetectInformation
	{
		/// <summary>
		/// Only the unpaired peripheral is optional, and it defaults to null. Every other value, a
		/// null string included, is stored without any check.
		/// </summary>
		public DetectInformation(
			string manufacturerName,
			string soundProcessorModel,
			string soundProcessorSerialNumber,
			string soundProcessorFirmwareVersion,
			string soundProcessorHardwareVersion,
			Side side,
			string ownId,
			string otherId,
			string deviceName,
			bool isPaired,
			object peripheral,
			string soundProcessorIdentifier,
			IUnpairedPeripheral unpairedPeripheral = null)
		{
			this.Peripheral = peripheral;
			UnpairedPeripheral = unpairedPeripheral;
			this.IsPaired = isPaired;
			this.SoundProcessorSerialNumber = soundProcessorSerialNumber;
			this.SoundProcessorModel = soundProcessorModel;
			this.ManufacturerName = manufacturerName;
			this.Side = side;
			this.DeviceName = deviceName;
			this.OwnId = ownId;
			this.OtherId = otherId;
			this.SoundProcessorIdentifier = soundProcessorIdentifier;
			this.SoundProcessorFirmwareVersion = soundProcessorFirmwareVersion;
			this.SoundProcessorHardwareVersion = soundProcessorHardwareVersion;
		}

		public string ManufacturerName { get; private set; }

		public string SoundProcessorModel { get; private set; }

		public string SoundProcessorSerialNumber { get; private set; }

		public bool IsPaired { get; private set; }

		public IUnpairedPeripheral UnpairedPeripheral { get; private set; }

		/// <summary>
		/// Typed as object, so nothing here limits what it holds.
		/// </summary>
		public object Peripheral { get; private set; }

		public Side Side { get; private set; }

		public string DeviceName { get; private set; }

		public string OwnId { get; private set; }

		public string OtherId { get; private set; }

		public string SoundProcessorIdentifier { get; private set; }

		public string SoundProcessorFirmwareVersion { get; private set; }

		public string SoundProcessorHardwareVersion { get; private set; }
	}
}
