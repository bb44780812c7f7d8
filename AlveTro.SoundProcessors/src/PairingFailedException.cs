using System;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Exception
	/// </summary>
	public class PairingFailedException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PairingFailedException"/> class.
		/// </summary>
		public PairingFailedException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PairingFailedException"/> class.
		/// </summary>
		/// <param name="message">A message to show.</param>
		public PairingFailedException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PairingFailedException"/> class.
		/// </summary>
		/// <param name="message">Thg message to show.</param>
		/// <param name="innerException">An exception to wrap as InnerException.</param>
		public PairingFailedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
