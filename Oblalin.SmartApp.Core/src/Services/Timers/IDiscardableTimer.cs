/*
 * Timer raising Timeout, whose setter and discard method both drop pending timeouts.
 */
using System;

namespace Oblalin.SmartApp.Core.Services.Timers
{
	public interface IDiscardableTimer
	{
		event EventHandler<EventArgs> Timeout;

		void SetTimeoutAndDiscardOldTimeouts(TimeSpan span);
		void DiscardOldTimeouts();
	}

	internal delegate void TimerCallback(Object state);
}
