using System;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Exception recieved when pairing failed due to old firmware.
	/// </summary>
	public class PairingFailedExceptionDueToOldFirmware : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PairingFailedExceptionDueToOldFirmware"/> class.
		/// </summary>
		public PairingFailedExceptionDueToOldFirmware()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PairingFailedExceptionDueToOldFirmware"/> class.
		/// </summary>
		/// <param name="message">A message to show.</param>
		public PairingFailedExceptionDueToOldFirmware(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PairingFailedExceptionDueToOldFirmware"/> class.
		/// </summary>
		/// <param name="message">Thg message to show.</param>
		/// <param name="innerException">An exception to wrap as InnerException.</param>
		public PairingFailedExceptionDueToOldFirmware(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
