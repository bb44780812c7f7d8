/*
 * Looks up a characteristic in an array by comparing its UUID with a key, ignoring case.
 */
using System.Linq;
using Oblalin.SmartApp.LowLevel.Common;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Extensions for characteristics
	/// </summary>
	internal static class CharacteristicExtension
	{
		public static ICharacteristic GetCharacteristicByKey(this ICharacteristic[] characteristics, string characteristicKey)
		{
			// Returns the first match, or null when no UUID matches or the array is empty.
			return characteristics.FirstOrDefault(characteristic => string.Equals(characteristic.UUID, characteristicKey, System.StringComparison.OrdinalIgnoreCase));
		}
	}
}
