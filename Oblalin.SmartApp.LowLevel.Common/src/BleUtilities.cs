/*
 * Maps Bluetooth LE service and characteristic UUID strings to readable names. A single static
 * dictionary holds the whole table and is built once, when the class is first used.
 * GetUserFriendlyNameForUuid upper-cases its input, looks it up and returns a fixed fallback text
 * when nothing matches. Keys come in two shapes: four-digit short forms for the standard assigned
 * numbers and full 128-bit forms for the rest. Lookup compares text exactly and never converts
 * between the two shapes.
 */
using System;
using System.Collections.Generic;

namespace Oblalin.SmartApp.LowLevel.Common
{
    public static class BleUtilities
    {
        // scheme: uuid -> userfriendlyname
        private static readonly Dictionary<string, string> bleNamesDictionary = new Dictionary<string, string> {
            {"1800", "GAP Service"},
            {"1801", "GATT Service"},
            {"180A", "Device Info Service"},
            {"180F", "Battery Service"},
            {"2A00", "Device Name"},
            {"2A01", "Device Appearance"},
            {"2A05", "Service Changed"},
            {"2A19", "Battery Level"},
            {"2A24", "Model Number"},
            {"2A25", "Serial Number"},
            {"2A26", "Firmware Revision"},
            {"2A27", "Hardware Revision"},
            {"2A29", "Manufacturer Name"},
            {"2A50", "PnP ID"},
            {"FEFE", "GN Service"},
            {"7D74F4BD-C74A-4431-862C-CCE884371592", "Apple HI Service"},
            {"662F29A6-74B5-4312-BD77-45A2DE714A5E", "Audio Mixing"},
            {"21FF4275-C41D-4486-A0E3-DC11138BCDE6", "Available Programs"},
            {"ADC3023D-BFD2-43FD-86F6-7AE05A619092", "Available Programs Version"},
            {"24E1DFF3-AE90-41BF-BFBD-2CF8DF42BF87", "Battery Level"},
            {"A391C6F1-20BB-495A-ABBF-2017098FBC61", "Current Active Program"},
            {"8D17AC2F-1D54-4742-A49A-EF4B20784EB3", "Left/Right"},
            {"F3F594F9-E210-48F3-85E2-4B0CF235A9D3", "Mic Volume"},
            {"497EEB9E-B194-4F35-BC82-36FD300482A6", "Other ID"},
            {"C97D21D3-D79D-4DF8-9230-BB33FA805F4E", "Own ID"},
            {"9C12A3DB-9CE8-4865-A217-D394B3BC9311", "Program Category"},
            {"A28B6BE1-2FA4-42F8-AEB2-B15A1DBD837A", "Program ID Data Selector"},
            {"7BE94A55-8D91-4592-BC0F-EA3664CCD3A9", "Program Name"},
            {"6AC46200-24EA-46D8-A136-81133C65840A", "Stream Volume"},
            {"16438C66-E95A-4C6F-8117-A6B745BD86FC", "16438C66-E95A-4C6F-8117-A6B745BD86FC"},
            {"E42AFD5A-D04C-DCF2-2575-0B033D3D23C0", "GN Service"},
            {"651E3C94-72FF-44CB-9D1A-D5881EAD56DC", "App Command (GN)"},
            {"C015EB69-B1F4-4244-8A82-2E8EC73B6477", "App Command Response (GN)"},
            {"A93E1C00-45FE-4ACB-A5B0-0E9F8751AB64", "Attenuation Defaults (GN)"},
            {"B4505C43-8A06-4FDE-AAF7-6A8B753885A3", "Audiograms (GN)"},
            {"6726C057-9F99-0F3A-0BA6-D331181B1525", "Available Programs (GN)"},
            {"FCC19FF1-7E4B-8094-1488-B63ED0870E30", "Available Programs Version (GN)"},
            {"86E2C601-D90A-2628-19B9-BDB38D5C7CF0", "Battery Level (GN)"},
            {"A19D7749-27C9-4860-BEBF-BB2762234A1C", "Critical Algo Status (GN)"},
            {"DC82F820-63AC-F82F-1E89-372FDE4151F4", "Current Active Program (GN)"},
            {"3E251569-9A5E-4B05-8E97-D6420AE28BE4", "Data Logging Area (GN)"},
            {"F5112C62-C5DE-439F-8201-99060C1B0EC0", "Device Info Options (GN)"},
            {"11E639DE-D0C7-409C-967E-B9D6B5E3F1F9", "Device Info Private Label ID (GN)"},
            {"A980FB55-E063-443C-B879-02BE075584E4", "Device Info Product ID (GN)"},
            {"C42D87EA-2D5A-44FB-B682-FD699BC6414A", "Ear Piece Configuration (GN)"},
            {"85FE7725-107B-4AFD-B418-D95050637646", "Fitted Programs (GN)"},
            {"9062FD9D-153C-487F-ACB8-6A5FE8AABCEF", "Gain Data (GN)"},
            {"EF6003F9-77A7-487D-BFA6-46EAE34AF279", "Input Mode (GN)"},
            {"B3FAD9CB-2064-4658-BA99-AFF6DCB77FF7", "Last Fitted ID (GN)"},
            {"92EE3BF1-C224-41A9-BD00-B56904D0A081", "LED (GN)"},
            {"75861404-5156-D0F2-CD91-45B41F8BB832", "Left/Right (GN)"},
            {"23E2FAF2-EE21-4A38-9A9A-9AF67E44AE09", "Melody (GN)"},
            {"32C9322D-6B17-11CF-0234-6F0DA5EAFD75", "Mic Volume (GN)"},
            {"D358BB3A-F56E-59C4-76D9-B668DF6AE448", "Other ID (GN)"},
            {"12D5340C-2973-82BC-B8DC-DB77316D345D", "Own ID (GN)"},
            {"D6709E73-DF85-2BBF-1A32-B84F217BA6AD", "Program Category (GN)"},
            {"D6709E73-DF85-2BBF-1A32-B84F217BA6AC", "Program Environment ID (GN)"},
            {"30F2AF33-8C1E-6C27-AA38-A3C842D355AD", "Program ID Data Selector (GN)"},
            {"75BB97E1-7A25-BE3F-761F-347A4EAC0ECE", "Program Name (GN)"},
            {"2AFFDCED-9ED5-457B-A2CA-3B14ACB939FF", "Proximity Pairing Table (GN)"},
            {"6F3460CB-B5AB-4E8B-AC2B-F51874F9B1ED", "Proximity Pairing Table Selector (GN)"},
            {"3B70C9ED-82AF-4B1B-9ACC-D376A9CFAC18", "Security Status (GN)"},
            {"329F65A8-5693-4278-9CEC-0FDCEABAF333", "Signal Noise Ratio (GN)"},
            {"9C21DF09-E38C-333D-5783-E9C13C9324A9", "Stream Status (GN)"},
            {"054E99C7-FF34-1C12-59CD-E2C20D2E6743", "Stream Volume (GN)"},
            {"5B65E784-E3B8-4511-8E0F-91B5B6239887", "Unmute Default (GN)"},
            {"74ADDC62-E885-47B2-9025-C4448B73B89E", "Word Recognition Score (GN)"},
            {"4D56D4F5-AF39-4885-9525-9F68C18FF451", "GN Service (Palpatine 5)"},
            {"ADCC76C3-7D42-4DCB-8024-1EE782D51DE8", "Debug Info (GN)"},
            {"C4FE0DFF-C401-4B8B-AE95-C380321309F7", "Read External Composite (GN)"},
            {"C3F37063-8778-4831-9272-9F344CA21056", "Read Internal Composite (GN)"},
            {"5D841344-13CB-473F-A35E-2961AC66CBEA", "Global Standard Features (GN)"},
            {"A7AF853B-E6AD-429F-A6A8-3292FDE43736", "All Program Standard Features (GN)"},
            {"B9E8DB52-0C8F-4C9C-A2BD-550B8E7444C0", "Program Standard Features (GN)"},
            {"8341F2B4-C013-4F04-8197-C4CDB42E26DC", "MFi Auth Service"},
            {"2BDCAEBE-8746-45DF-A841-96B840980FB7", "Cert Part A"},
            {"2BDCAEBE-8746-45DF-A841-96B840980FB8", "Cert part B"},
            {"30E69638-3752-4FEB-A3AA-3226BCD05ACE", "Challenge/Response"},
            {"30E69638-3752-4FEB-A3AA-3226BCD05ACF", "Progress"},
            {"9FBF120D-6301-42D9-8C58-25E699A21DBD", "Version"}
        };

        /// <summary>
        /// Returns the name stored for a UUID. Case is ignored only by upper-casing the input, so
        /// every key must stay upper case; a key added in lower case could never be found. A null
        /// argument throws NullReferenceException from ToUpper before any lookup is made.
        /// </summary>
        public static string GetUserFriendlyNameForUuid(string uuid)
        {
            // ToUpper uses the current culture, but hex digits and dashes upper-case the same in
            // any culture. Example: "2a19" becomes "2A19", which maps to "Battery Level".
            var id = uuid.ToUpper();
            // The full form "00002a19-0000-1000-8000-00805f9b34fb" becomes
            // "00002A19-0000-1000-8000-00805F9B34FB". That is not a key, so it gets the fallback
            // even though the short key "2A19" exists. Likewise Constants.GN_SERVICE_UUID does not
            // match the key "FEFE".
            if (!bleNamesDictionary.ContainsKey(id))
            {
                // The fallback is an ordinary string rather than null, so a caller can tell it
                // from a real name only by comparing against this exact text.
                return "UUID not found";
            }
            else
            {
                // Names are not unique: "Battery Level" and "GN Service" each appear under two
                // UUIDs, and one entry maps a UUID to itself. A returned name therefore cannot be
                // turned back into a UUID reliably.
                return bleNamesDictionary[id];
            }
        }

    }
}
