/*
 * Turns Android's BluetoothGattCallback overrides into .NET events that the wrapper classes can
 * wait on. Each override first calls the base implementation and then raises its event through a
 * helper that checks for subscribers. Service passes the same instance to every Characteristic it
 * creates, so subscribers must tell their own events apart: CharacteristicValueChanged carries
 * only the characteristic UUID, and read and write completions carry no identifying data. The
 * GattStatus arguments are not forwarded, so subscribers learn that an operation finished, not
 * how.
 */
using System;
using System.Collections.Generic;
using Android.Bluetooth;

namespace Oblalin.SmartApp.LowLevel.Droid
{
	public class GattCallback : BluetoothGattCallback
	{
		public event EventHandler<BluetoothGatt> PeripheralConnected;
		public event EventHandler<BluetoothGatt> PeripheralDisconnected;
		public event EventHandler<IList<BluetoothGattService>> ServicesDiscovered;
		public event EventHandler CharacteristicValueRead;
		public event EventHandler CharacteristicValueWritten;
		public event EventHandler<string> CharacteristicValueChanged;
		public event EventHandler<int> RssiValueRead;
		public event EventHandler<BluetoothGattDescriptor> DescriptorWritten;

		/// <summary>
		/// Only the Connected and Disconnected states produce events; the transitional states are
		/// ignored.
		/// </summary>
		public override void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState)
		{
			base.OnConnectionStateChange(gatt, status, newState);
			switch(newState)
			{
				case ProfileState.Connected:
					RaisePeripheralConnectedEvent(gatt);
					break;
				case ProfileState.Disconnected:
					RaisePeripheralDisconnectedEvent(gatt);
					break;
				case ProfileState.Connecting:
				case ProfileState.Disconnecting:
					break;
			}
		}

		public override void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status)
		{
			base.OnServicesDiscovered(gatt, status);
			// Subscribers receive the gatt's current service list; the event fires whatever the
			// status.
			RaiseServicesDiscoveredEvent(gatt.Services);
		}

		public override void OnDescriptorRead(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status)
		{
			base.OnDescriptorRead(gatt, descriptor, status);
		}

		public override void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status)
		{
			base.OnDescriptorWrite(gatt, descriptor, status);
			// Passes the descriptor to subscribers; Characteristic.StartNotifying waits on this
			// event to confirm its descriptor write.
			RaiseDescriptorWritten(descriptor);
		}

		public override void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
		{
			base.OnCharacteristicRead(gatt, characteristic, status);
			// Signals completion only; readers take the fresh value from their own characteristic
			// object after this.
			RaiseCharacteristicValueReadEvent(characteristic, gatt);
		}

		public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
		{
			base.OnCharacteristicWrite(gatt, characteristic, status);
			// Characteristic.WriteData waits on this signal to finish its blocking write.
			RaiseCharacteristicValueWrittenEvent();
		}

		public override void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
		{
			base.OnCharacteristicChanged(gatt, characteristic);
			// Only the UUID string is forwarded; each Characteristic compares it with its own UUID
			// and ignores the rest.
			RaiseCharacteristicValueChangedEvent(characteristic.Uuid.UUID());
		}

		public override void OnReadRemoteRssi(BluetoothGatt gatt, int rssi, GattStatus status)
		{
			base.OnReadRemoteRssi(gatt, rssi, status);
			// Forwards the signal strength as reported, whatever the status.
			RaiseRssiValueReadEvent(rssi);
		}

		void RaisePeripheralConnectedEvent(BluetoothGatt bluetoothGatt)
		{
			if (PeripheralConnected != null)
			{
				PeripheralConnected(this, bluetoothGatt);
			}
		}

		void RaisePeripheralDisconnectedEvent(BluetoothGatt bluetoothGatt)
		{
			if (PeripheralDisconnected != null)
			{
				PeripheralDisconnected(this, bluetoothGatt);	
			}
		}

		void RaiseServicesDiscoveredEvent(IList<BluetoothGattService> bluetoothGattServices)
		{
			if (ServicesDiscovered != null)
			{
				ServicesDiscovered(this, bluetoothGattServices);
			}
		}
			
		void RaiseCharacteristicValueReadEvent(BluetoothGattCharacteristic bluetoothGattCharacteristic, BluetoothGatt bluetoothGatt)
		{
			if (CharacteristicValueRead != null)
			{
				CharacteristicValueRead(this, EventArgs.Empty);
			}
		}

		void RaiseCharacteristicValueWrittenEvent()
		{
			if (CharacteristicValueWritten != null)
			{
				CharacteristicValueWritten(this, EventArgs.Empty);
			}
		}

		void RaiseCharacteristicValueChangedEvent(string bluetoothGattCharacteristicUuid)
		{
			if (CharacteristicValueChanged != null)
			{
				CharacteristicValueChanged(this, bluetoothGattCharacteristicUuid);
			}
		}

		void RaiseRssiValueReadEvent(int rssiLevel)
		{
			if (RssiValueRead != null)
			{
				RssiValueRead(this, rssiLevel);
			}
		}

		void RaiseDescriptorWritten(BluetoothGattDescriptor descriptor)
		{
			if (DescriptorWritten != null)
			{
				DescriptorWritten(this, descriptor);
			}
		}
	}
}
