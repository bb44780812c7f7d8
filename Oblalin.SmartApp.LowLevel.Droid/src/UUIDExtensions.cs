using System;

namespace Oblalin.SmartApp.LowLevel.Droid
{
    static class UUIDExtensions
    {
        private const string BASE_UUID_FORM = "0000XXXX-0000-1000-8000-00805f9b34fb";

        public static string UUID(this Java.Util.UUID uuid)
        {            
            var uuidString = uuid.ToString();
            // A UUID built on the Bluetooth base form is reduced to its 16-bit part, characters 4
            // to 7. For example, 0000180d-0000-1000-8000-00805f9b34fb becomes 180D.
            if (uuidString.Length > 8 && DoesDeriveFromBaseUUID(uuidString)) {
                uuidString = uuidString.Substring(4, 4);
            }
            return uuidString.ToUpper();
        }

        private static bool DoesDeriveFromBaseUUID(string uuid) {
            // The match is on the fixed suffix after the first 8 characters, so any value in the
            // leading field qualifies.
            return uuid.Contains(BASE_UUID_FORM.Substring(8));
        }

        /// <summary>
        /// The Common.ServiceUUIDFilters class does an equality comparison between 
        /// the UUID's of a GattServices and the uuid's passed into it. We need to
        /// remove any characters that are not numbers or letters in order for this equality
        /// test to work in CharacteristicUUIDFilters and in ServiceUUIDFilters.
        /// </summary>
        public static string ToAlphaNumeric(this string str)
        {
            return System.Text.RegularExpressions.Regex.Replace(str, "[^a-zA-Z0-9]", "");
        }
    }
}
