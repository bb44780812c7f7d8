using System;
using System.Linq;
using System.Text.RegularExpressions;
using Audiology.General;
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Helper class for conversion from characteristic value to decimal, string and object types. 
	/// </summary>
	public static class CharacteristicValueConverter
	{
		//0 = Left, 1 = Right, other value = undefined.
		public static Side ConvertToSide(this int value)
		{
			// Only 0 and 1 map to a side; every other value, negative ones included, gives
			// Unknown.
			switch (value)
			{
				case 0:
					return Side.Left;
				case 1:
					return Side.Right;
				default:
					return Side.Unknown;
			}
		}

		/// <summary>
		/// Gets the values from string.
		/// </summary>
		/// <param name="dataLoggingCharacteristicValue">The data logging characteristic data.</param>
		/// <param name="listOfAvailablePrograms">The available programs.</param>
		public static IDataLogging GetDataLoggingFromString(string dataLoggingCharacteristicValue, System.Collections.Generic.List<SoundProcessorProgramBase> listOfAvailablePrograms)
		{
			// Null or empty input yields an unavailable log with zero hours and no per-program
			// entries.
			if (string.IsNullOrEmpty(dataLoggingCharacteristicValue))
			{
				return new DataLogging(false, 0, new System.Collections.Generic.Dictionary<int, float>());
			}

			// Strips angle brackets and whitespace so a bracketed, spaced hex dump becomes one
			// continuous hex string.
			var cleanedHexString = Regex.Replace(dataLoggingCharacteristicValue, @"[<>\s]", string.Empty);

			string[] datalog;
			try
			{
				// Each log entry is 8 hex characters (4 bytes). A length that is not a multiple of
				// 8 makes Substring throw, and that case is reported as unavailable.
				datalog = CoyoteConverter.GetStringChunks(cleanedHexString, 8).ToArray();
			}
			catch (Exception)
			{
				return new DataLogging(false, 0, new System.Collections.Generic.Dictionary<int, float>());
			}

			// Fewer than 10 entries replaces the whole log with "0" entries, so every program then
			// reports 0 hours while the result is still marked available.
			datalog = ValidateTheDataLogStructAndReturnCorrectIfStructNotValid(datalog);
			var loggedUsagePerProgramInHours = new System.Collections.Generic.Dictionary<int, float>();

			foreach (var program in listOfAvailablePrograms)
			{
				// Entry 0 is skipped, so slot 0 reads entry 1 and slot 3 reads entry 4.
				int validIndex = program.SlotNumber + 1;//we need to skip index 0 as it always has the value 0

				// Slots past the end of the log report 0 hours instead of throwing.
				if (validIndex < datalog.Length)
				{
					// Add throws if two programs share the same Number.
					loggedUsagePerProgramInHours.Add(program.Number, DatalogEntryToHours(datalog[validIndex]));
				}
				else
				{
					loggedUsagePerProgramInHours.Add(program.Number, 0);
				}
			}

			var totalLoggedHours = loggedUsagePerProgramInHours.Values.Sum();

			return new DataLogging(
				isAvailable: true,
				loggedTotalUsageInHours: totalLoggedHours,
				loggedUsagePerProgramInHours: new System.Collections.ObjectModel.ReadOnlyDictionary<int, float>(loggedUsagePerProgramInHours));
		}

		/// <summary>
		/// Makes sure that the data log structure sent from sound processor contains all necessary info (10 entries)
		/// </summary>
		/// <param name="datalog">The datalog.</param>
		/// <returns></returns>
		private static string[] ValidateTheDataLogStructAndReturnCorrectIfStructNotValid(string[] datalog)
		{
			// Logs with 10 or more entries are returned unchanged, extra entries included.
			if (datalog.Length < 10)
			{
				string[] wrongDataLogStructReturnValue = new string[10];

				for (int i = 0; i < 10; i++)
				{
					wrongDataLogStructReturnValue[i] = "0";
				}

				return wrongDataLogStructReturnValue;
			}
			else
			{
				return datalog;
			}
		}

		/// <summary>
		/// Converts datalog entry to hours.
		/// </summary>
		/// <param name="datalogEntry">The datalog entry.</param>
		/// <returns></returns>
		private static float DatalogEntryToHours(string datalogEntry)
		{
			UInt32 dataLogCookies = Convert.ToUInt32(datalogEntry, 16);
			// Swaps the bytes inside each 16-bit half, e.g. 0x11223344 becomes 0x22114433.
			UInt32 swappedDataLogCookies = ((dataLogCookies & 0xFF000000u) >> 8)
				| ((dataLogCookies & 0x00FF0000u) << 8)
				| ((dataLogCookies & 0x0000FF00u) >> 8)
				| ((dataLogCookies & 0x000000FFu) << 8);
			// Each count is one tick of 4.99968 s, so 720 ticks = 3599.77 s, about 0.99994 h.
			return (float)(swappedDataLogCookies * 4.99968 / 3600d);
		}
	}
}
