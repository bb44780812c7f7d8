using System;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Thrown when a detected sound processor type is not supported.
	/// </summary>
	public class SoundProcessorTypeNotSupportedException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SoundProcessorTypeNotSupportedException"/> class.
		/// </summary>
		public SoundProcessorTypeNotSupportedException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SoundProcessorTypeNotSupportedException"/> class.
		/// </summary>
		/// <param name="message">A message to show.</param>
		public SoundProcessorTypeNotSupportedException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SoundProcessorTypeNotSupportedException"/> class.
		/// </summary>
		/// <param name="message">Thg message to show.</param>
		/// <param name="innerException">An exception to wrap as InnerException.</param>
		public SoundProcessorTypeNotSupportedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
