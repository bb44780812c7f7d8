using System;
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Exception that Bluetooth Power5 protocol throws if something go wrong when trying to do something that requires an active connection.
	/// </summary>
	public class SoundProcessorNotConnectedToBluetoothException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SoundProcessorNotConnectedToBluetoothException"/> class.
		/// </summary>
		public SoundProcessorNotConnectedToBluetoothException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SoundProcessorNotConnectedToBluetoothException"/> class.
		/// </summary>
		/// <param name="message">A message to show.</param>
		public SoundProcessorNotConnectedToBluetoothException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SoundProcessorNotConnectedToBluetoothException"/> class.
		/// </summary>
		/// <param name="message">Thg message to show.</param>
		/// <param name="innerException">An exception to wrap as InnerException.</param>
		public SoundProcessorNotConnectedToBluetoothException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
