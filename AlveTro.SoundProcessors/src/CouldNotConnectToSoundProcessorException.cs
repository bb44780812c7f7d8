using System;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Exception that Bluetooth Power5 protocol throws if something go wrong when trying to connect to Bluetooth device.
	/// </summary>
	public class CouldNotConnectToSoundProcessorException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CouldNotConnectToSoundProcessorException"/> class.
		/// </summary>
		public CouldNotConnectToSoundProcessorException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CouldNotConnectToSoundProcessorException"/> class.
		/// </summary>
		/// <param name="message">A message to show.</param>
		public CouldNotConnectToSoundProcessorException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CouldNotConnectToSoundProcessorException"/> class.
		/// </summary>
		/// <param name="message">Thg message to show.</param>
		/// <param name="innerException">An exception to wrap as InnerException.</param>
		public CouldNotConnectToSoundProcessorException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
