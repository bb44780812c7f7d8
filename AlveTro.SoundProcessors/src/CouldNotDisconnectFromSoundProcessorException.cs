using System;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Exception that Bluetooth Power5 protocol throws if something go wrong when trying to disconnect from Bluetooth device.
	/// </summary>
	public class CouldNotDisconnectFromSoundProcessorException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CouldNotDisconnectFromSoundProcessorException"/> class.
		/// </summary>
		public CouldNotDisconnectFromSoundProcessorException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CouldNotDisconnectFromSoundProcessorException"/> class.
		/// </summary>
		/// <param name="message">A message to show.</param>
		public CouldNotDisconnectFromSoundProcessorException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CouldNotDisconnectFromSoundProcessorException"/> class.
		/// </summary>
		/// <param name="message">Thg message to show.</param>
		/// <param name="innerException">An exception to wrap as InnerException.</param>
		public CouldNotDisconnectFromSoundProcessorException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
