/*
 * Broadcast receiver that raises StateChanged whenever the Bluetooth adapter's state-change
 * broadcast arrives, without passing on the new state.
 */
using System;
using Android.Content;
using Android.Bluetooth;

namespace Oblalin.SmartApp.LowLevel.Droid
{
	public class BluetoothPowerStateController : BroadcastReceiver
	{
		public event EventHandler StateChanged;

		public override void OnReceive(Context context, Intent intent)
		{
			if (intent.Action.Equals(BluetoothAdapter.ActionStateChanged) && StateChanged != null)
			{
				StateChanged(this, EventArgs.Empty);
			}
		}
	}
}
