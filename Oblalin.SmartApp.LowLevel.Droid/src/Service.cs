/*
 * Wraps one Android GATT service and exposes its characteristics as Characteristic wrappers that
 * share this service's BluetoothGatt and GattCallback. The list is built in the constructor and
 * rebuilt by DiscoverCharacteristics, which then raises CharacteristicsDiscovered.
 */
using System;
using System.Collections.Generic;
using Oblalin.SmartApp.LowLevel.Common;
using Android.Bluetooth;
using System.Linq;

namespace Oblalin.SmartApp.LowLevel.Droid
{
	public class Service : IService
	{
		IList<ICharacteristic> characteristics;
		BluetoothGattService bluetoothGattService;
		BluetoothGatt bluetoothGatt;
		GattCallback gattCallback;

		public event EventHandler CharacteristicsDiscovered;

		public Service(BluetoothGattService bluetoothGattService, BluetoothGatt bluetoothGatt, GattCallback gattCallback)
		{
			this.bluetoothGattService = bluetoothGattService;
			this.bluetoothGatt = bluetoothGatt;
			this.gattCallback = gattCallback;
			characteristics = new List<ICharacteristic>();
			RefreshCharacteristicList();
		}

		#region IService implementation

		public string Name
		{
			get
			{
				return BleUtilities.GetUserFriendlyNameForUuid(UUID);
			}
		}

		public ICharacteristic[] Characteristics
		{
			get
			{
				// Returns a copy, so callers cannot change the internal list.
				return characteristics.ToArray();
			}
		}
			
		public string UUID
		{
			get
			{
				return bluetoothGattService.Uuid.UUID();
			}
		}

		public void DiscoverCharacteristics()
		{
			RefreshCharacteristicList();
			RaiseCharacteristicsDiscoveredEvent();
		}
		#endregion

		void RaiseCharacteristicsDiscoveredEvent()
		{
			if (CharacteristicsDiscovered != null)
			{
				CharacteristicsDiscovered(this, new EventArgs());	
			}
		}

		void RefreshCharacteristicList()
		{
			// Rebuilding creates new wrappers, so cached values and ValueUpdated subscriptions on
			// earlier ones are not carried over.
			characteristics.Clear();

			foreach (var bluetoothGattCharacteristic in bluetoothGattService.Characteristics)
			{
				characteristics.Add(new Characteristic(bluetoothGattCharacteristic, bluetoothGatt, gattCallback));
			}
		}
	}
}
