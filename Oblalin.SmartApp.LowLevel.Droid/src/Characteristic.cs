/*
 * Wraps one Android GATT characteristic behind ICharacteristic and turns the platform's
 * asynchronous read, write and descriptor callbacks into blocking calls. Each operation subscribes
 * to the shared GattCallback, starts the request on the BluetoothGatt, waits on a ManualResetEvent
 * that the handler sets, then unsubscribes. Results are cached in characteristicByteData: typed
 * reads reuse the cache unless forceRead is set, a write replaces it with the written bytes, and a
 * change notification clears it. ValueUpdated is raised after notified changes and, while
 * notifying, after completed writes.
 */
using System;
using Oblalin.SmartApp.LowLevel.Common;
using Android.Bluetooth;
using System.Threading;
using System.Linq;
using Java.Lang;
using System.Text.RegularExpressions;

namespace Oblalin.SmartApp.LowLevel.Droid
{
	public class Characteristic : ICharacteristic
	{
		/// <summary>
		/// Timeouts in milliseconds for the blocking waits; reads get three attempts in total.
		/// </summary>
		const int CHARACTERISTIC_READ_TIME_OUT = 2000;
		const int CHARACTERISTIC_WRITE_TIME_OUT = 2000;
		const int NUMBER_OF_READ_RETRIES_BEFORE_GIVING_UP = 3;

		readonly BluetoothGattCharacteristic bluetoothGattCharacteristic;
		readonly BluetoothGatt bluetoothGatt;
		readonly GattCallback gattCallback;
		readonly ManualResetEvent characteristicValueReadManualResetEvent;
		readonly ManualResetEvent characteristicValueWrittenManualResetEvent;
		bool isNotifying;
		/// <summary>
		/// Last value read or written; null means the next typed read goes to the device.
		/// </summary>
		byte[] characteristicByteData;

		public event EventHandler ValueUpdated;

		public Characteristic(BluetoothGattCharacteristic bluetoothGattCharacteristic, BluetoothGatt bluetoothGatt, GattCallback gattCallback)
		{
			this.bluetoothGattCharacteristic = bluetoothGattCharacteristic;
			this.bluetoothGatt = bluetoothGatt;
			this.gattCallback = gattCallback;
			characteristicValueReadManualResetEvent = new ManualResetEvent(false);
			characteristicValueWrittenManualResetEvent = new ManualResetEvent(false);
		}

		#region ICharacteristic implementation

		public void ReadData()
		{
			ReadCharacteristicValueAndWaitForReadEvent();
		}

		public string Name
		{
			get
			{
				return BleUtilities.GetUserFriendlyNameForUuid(UUID);
			}
		}

		public string UUID
		{
			get
			{
				return bluetoothGattCharacteristic.Uuid.UUID();
			}
		}

		public string ReadStringValue(bool forceRead)
		{
			// For the data-logging characteristic the string form is its hex text, not decoded
			// characters.
			if (UUID == AlveTro.ISoundProcessors.CharacteristicConstants.DATA_LOGGING)
			{
				return ReadHexValue(forceRead);
			}

			if (forceRead || characteristicByteData == null)
			{
				ReadDataAndWaitForReadEvent();
			}

			// Builds a Java string from the raw bytes, decoded with the platform's default
			// charset.
			return new Java.Lang.String(characteristicByteData).ToString();
		}

		public string ReadHexValue(bool forceRead)
		{
			if (forceRead || characteristicByteData == null)
			{
				ReadDataAndWaitForReadEvent();
			}

			// BitConverter gives dash-separated hex pairs, so {0x0A, 0xFF} becomes "0A-FF" and
			// then "0AFF" once the dashes are removed.
			return Regex.Replace(BitConverter.ToString(characteristicByteData), "[-]", "");	
		}

		public int ReadIntValue(bool forceRead)
		{
			if (forceRead || characteristicByteData == null)
			{
				ReadDataAndWaitForReadEvent();
			}

			// Exactly four bytes are read as an Int32 in machine byte order; any other length
			// returns only the first byte (0–255), and an empty array throws.
			if (characteristicByteData.Length == 4)
			{
				return BitConverter.ToInt32(characteristicByteData, 0);
			}

			return characteristicByteData[0];
		}

		public byte[] ReadBytesValue(bool forceRead)
		{
			if (forceRead || characteristicByteData == null)
			{
				ReadDataAndWaitForReadEvent();
			}
			return characteristicByteData;
		}

		public void WriteStringValue(string value)
		{
			bluetoothGattCharacteristic.SetValue(value);
			WriteData();
		}

		public void WriteIntValue(int value)
		{
			// Only the low byte is sent, so 300 (0x12C) is written as 44 (0x2C).
			WriteBytesValue(new byte[] { (byte)value});
		}

		public void WriteBytesValue(byte[] bytes)
		{
			bluetoothGattCharacteristic.SetValue(bytes);
			WriteData();
		}

		public void StartNotifying()
		{
			// Removing before adding keeps a repeated StartNotifying from subscribing the handler
			// twice.
			gattCallback.CharacteristicValueChanged -= HandleCharacteristicValueChanged;
			gattCallback.CharacteristicValueChanged += HandleCharacteristicValueChanged;

			bluetoothGatt.SetCharacteristicNotification(bluetoothGattCharacteristic, true);

			// Writing the client configuration descriptor is what makes the device send notifications.
			var bluetoothGattDescriptor = bluetoothGattCharacteristic.GetDescriptor(Java.Util.UUID.FromString("00002902-0000-1000-8000-00805f9b34fb"));
			if (bluetoothGattDescriptor != null)
			{
				bluetoothGattDescriptor.SetValue(BluetoothGattDescriptor.EnableNotificationValue.ToArray());

				var waitHandle = new ManualResetEvent(false);
				EventHandler<BluetoothGattDescriptor> descriptorWrittenEvent = (sender, args) =>
				{
					waitHandle.Set();
				};

				gattCallback.DescriptorWritten -= descriptorWrittenEvent;
				gattCallback.DescriptorWritten += descriptorWrittenEvent;
				bluetoothGatt.WriteDescriptor(bluetoothGattDescriptor);

				// Notifying counts as on only if a descriptor-write callback arrives within 3000
				// ms; otherwise it stays off even though notification was enabled locally above.
				isNotifying = waitHandle.WaitOne(3000);

				gattCallback.DescriptorWritten -= descriptorWrittenEvent;
			}
			else
			{
				isNotifying = false;
			}
		}

		public void StopNotifying()
		{
			gattCallback.CharacteristicValueChanged -= HandleCharacteristicValueChanged;
			bluetoothGatt.SetCharacteristicNotification(bluetoothGattCharacteristic, false);
			isNotifying = false;
		}

		#endregion

		void ReadDataAndWaitForReadEvent()
		{
			ReadCharacteristicValueAndWaitForReadEvent();
			int numberOfTimesRead = 1;
			// Post-increment allows at most two more reads: 1<3 and 2<3 pass, 3<3 stops, giving
			// three attempts before the exception below.
			while (characteristicByteData == null && numberOfTimesRead++ < NUMBER_OF_READ_RETRIES_BEFORE_GIVING_UP)
			{
				ReadCharacteristicValueAndWaitForReadEvent();
			}

			if (characteristicByteData == null)
			{
				throw new CouldNotReadCharacteristicValueException(string.Format("Could not read characteristic {0}.", Name));
			}
		}

		void WriteData()
		{
			// Caches the bytes being written, so later non-forced reads return them without a
			// round trip.
			characteristicByteData = bluetoothGattCharacteristic.GetValue();
			characteristicValueWrittenManualResetEvent.Reset();
			gattCallback.CharacteristicValueWritten += HandleCharacteristicValueWrittenEvent;
			try
			{
				bluetoothGatt.WriteCharacteristic(bluetoothGattCharacteristic);
				// A timed-out write still leaves the new bytes cached; it only suppresses
				// ValueUpdated.
				bool isWriteComplete = characteristicValueWrittenManualResetEvent.WaitOne(CHARACTERISTIC_WRITE_TIME_OUT);
				if (isWriteComplete && isNotifying)
				{
					RaiseValueUpdatedEvent();
				}
			}
			finally
			{
				gattCallback.CharacteristicValueWritten -= HandleCharacteristicValueWrittenEvent;
			}
		}

		void HandleCharacteristicValueReadEvent(object sender, EventArgs eventArgs)
		{
			characteristicValueReadManualResetEvent.Set();
		}

		void HandleCharacteristicValueWrittenEvent(object sender, EventArgs eventArgs)
		{
			characteristicValueWrittenManualResetEvent.Set();
		}

		async void HandleCharacteristicValueChanged(object sender, string bluetoothGattCharacteristicUuid)
		{
			if (bluetoothGattCharacteristicUuid == UUID)
			{
				// Clearing the cache makes the next typed read fetch the new value from the
				// device.
				characteristicByteData = null;

				// Raising on a thread-pool task lets a handler that does a blocking read run
				// without holding up the callback that delivered this notification.
				await System.Threading.Tasks.Task.Run(()=>
				{
					RaiseValueUpdatedEvent();
				});
			}
		}

		void RaiseValueUpdatedEvent()
		{
			if (ValueUpdated != null)
			{
				ValueUpdated(this, EventArgs.Empty);
			}
		}

		void ReadCharacteristicValueAndWaitForReadEvent()
		{
			characteristicValueReadManualResetEvent.Reset();
			gattCallback.CharacteristicValueRead -= HandleCharacteristicValueReadEvent;
			gattCallback.CharacteristicValueRead += HandleCharacteristicValueReadEvent;
			try
			{
				bluetoothGatt.ReadCharacteristic(bluetoothGattCharacteristic);
				// The wait result is not checked: after a timeout the characteristic's current
				// local value is taken, which may be null, and ReadDataAndWaitForReadEvent retries
				// on null.
				characteristicValueReadManualResetEvent.WaitOne(CHARACTERISTIC_READ_TIME_OUT);
				characteristicByteData = bluetoothGattCharacteristic.GetValue();
			}
			finally
			{
				gattCallback.CharacteristicValueRead -= HandleCharacteristicValueReadEvent;
			}
		}
	}
}
