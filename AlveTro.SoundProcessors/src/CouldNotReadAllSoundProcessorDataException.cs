using System;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Exception that Bluetooth Power5 protocol throws if something go wrong when trying to read all required sound processor data.
	/// </summary>
	public class CouldNotReadAllSoundProcessorDataException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CouldNotReadAllSoundProcessorDataException"/> class.
		/// </summary>
		public CouldNotReadAllSoundProcessorDataException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CouldNotReadAllSoundProcessorDataException"/> class.
		/// </summary>
		/// <param name="message">A message to show.</param>
		public CouldNotReadAllSoundProcessorDataException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CouldNotReadAllSoundProcessorDataException"/> class.
		/// </summary>
		/// <param name="message">Thg message to show.</param>
		/// <param name="innerException">An exception to wrap as InnerException.</param>
		public CouldNotReadAllSoundProcessorDataException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
