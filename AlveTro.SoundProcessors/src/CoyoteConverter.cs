using System;
using System.Collections.Generic;
using System.Linq;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Helper class for conversion from coyote data to hex or hours
	/// </summary>
	public static class CoyoteConverter
	{
		/// <summary>
		/// Two hex characters, one byte.
		/// </summary>
		private const int HEX_CHARACTERS_PER_BYTE = 2;
		/// <summary>
		/// Length of one tick in seconds; GetCoyoteHours and GetHoursFromCoyoteHours depend on this
		/// same value.
		/// </summary>
		private const double NUMBER_OF_SECONDS_PER_TICK = 4.99968;
		private const int NUMBER_OF_SECONDS_PER_HOUR = 3600;

		/// <summary>
		/// Get number of Coyote hours
		/// </summary>
		/// <param name="hours">Number of real hours.</param>
		/// <returns></returns>
		public static int GetCoyoteHours(double hours)
		{
			// Truncates toward zero, e.g. 1 h = 3600 / 4.99968 = 720.05, which gives 720 ticks.
			return (int)(hours * NUMBER_OF_SECONDS_PER_HOUR / NUMBER_OF_SECONDS_PER_TICK);
		}

		/// <summary>
		/// Gets the hours from coyote hours.
		/// </summary>
		/// <param name="hoursCoyote">The hours coyote.</param>
		/// <returns></returns>
		public static double GetHoursFromCoyoteHours(int hoursCoyote)
		{
			return (hoursCoyote * NUMBER_OF_SECONDS_PER_TICK) / NUMBER_OF_SECONDS_PER_HOUR;
		}

		/// <summary>
		/// Gets the bytes from coyote bytes.
		/// </summary>
		/// <param name="coyoteBytes">The coyote bytes.</param>
		/// <returns></returns>
		public static byte[] GetBytesFromCoyoteBytes(byte[] coyoteBytes)
		{
			// Goes through a hex string; the byte order is reversed, e.g. {0x12, 0x34} becomes
			// {0x34, 0x12}.
			return GetByteArrayFromString(GetHexFromCoyoteHex(GetStringFromByteArray(coyoteBytes)));
		}

		/// <summary>
		/// Gets the coyote bytes from bytes.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <returns></returns>
		public static byte[] GetCoyoteBytesFromBytes(byte[] bytes)
		{
			return GetByteArrayFromString(GetCoyoteHexFromHex(GetStringFromByteArray(bytes)));
		}

		/// <summary>
		/// Gets the hex from coyote hex.
		/// </summary>
		/// <param name="coyoteHex">The coyote hex.</param>
		/// <returns></returns>
		public static string GetHexFromCoyoteHex(string coyoteHex)
		{
			// Same transform as GetCoyoteHexFromHex; reversing byte order undoes itself.
			return GetConvertedCoyoteArchitectureSpecificHexString(coyoteHex);
		}

		/// <summary>
		/// Gets the coyote hexe string from the hexe string.
		/// </summary>
		/// <param name="hex">The hexe.</param>
		/// <returns></returns>
		public static string GetCoyoteHexFromHex(string hex)
		{
			return GetConvertedCoyoteArchitectureSpecificHexString(hex);
		}

		/// <summary>
		/// The last chunk must be complete: a length that is not a multiple of chunkSize makes
		/// Substring throw once enumerated. Enumeration is deferred.
		/// </summary>
		public static IEnumerable<string> GetStringChunks(string str, int chunkSize)
		{
			for (int i = 0; i < str.Length; i += chunkSize)
				yield return str.Substring(i, chunkSize);
		}

		/// <summary>
		/// Converts the Coyote architecture specific string into the real string and then 
		/// returns the hex-string.
		/// This is accomplished by reversing the string for each two characters until the entire string has been converted
		/// to represent the correct hex-value. 
		/// </summary>
		/// <param name="charPairs">The character pairs.</param>
		/// <returns></returns>
		private static List<char> GetReversedCharPairsList(IEnumerable<string> charPairs)
		{
			var hexAsCharArray = new List<char>();

			// Swapping the characters of each pair and then reversing the whole list restores the
			// nibble order inside each byte, so only the byte order changes overall.
			foreach (var revesedCharPair in charPairs.Select(charPair => charPair.ToCharArray().Reverse()))
			{
				hexAsCharArray.AddRange(revesedCharPair);
			}

			return hexAsCharArray;
		}

		private static string GetConvertedCoyoteArchitectureSpecificHexString(string str)
		{
			// "1234" becomes pairs "21","43", which reversed gives "3412".
			return new string(GetReversedCharPairsList(GetStringChunks(str, HEX_CHARACTERS_PER_BYTE)).ToArray().Reverse().ToArray());
		}

		/// <summary>
		/// Gets the string from byte array.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <returns></returns>
		private static string GetStringFromByteArray(byte[] bytes)
		{
			return BitConverter.ToString(bytes).Replace("-", "");
		}

		/// <summary>
		/// Gets the byte array from the string.
		/// </summary>
		/// <param name="hex">The hex.</param>
		/// <returns></returns>
		private static byte[] GetByteArrayFromString(string hex)
		{
			// An odd-length string makes the last Substring throw.
			byte[] bytes = new byte[hex.Length / HEX_CHARACTERS_PER_BYTE];
			for (int i = 0; i < hex.Length; i += HEX_CHARACTERS_PER_BYTE)
			{
				bytes[i / HEX_CHARACTERS_PER_BYTE] = Convert.ToByte(hex.Substring(i, HEX_CHARACTERS_PER_BYTE), 16);
			}

			return bytes;
		}
	}
}
