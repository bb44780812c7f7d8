/*
 * Contract for one GATT characteristic. It offers reads as string, hex, integer or bytes, each
 * with forceRead defaulting to true, plus typed writes. Notification is switched by StartNotifying
 * and StopNotifying, and updates are signalled through ValueUpdated.
 */
using System;

namespace Oblalin.SmartApp.LowLevel.Common
{
    public interface ICharacteristic
    {
        event EventHandler ValueUpdated;

        string Name { get; }

        string UUID { get; }

        void ReadData();

        string ReadStringValue(bool forceRead = true);

        string ReadHexValue(bool forceRead = true);

        Int32 ReadIntValue(bool forceRead = true);

        byte[] ReadBytesValue(bool forceRead = true);

        void WriteStringValue(string value);

        void WriteIntValue(Int32 value);

        void WriteBytesValue(byte[] bytes);

        void StartNotifying();

        void StopNotifying();
    }
}
