/*
 * Represents one selectable visual indication pattern. Selecting it marks the item selected and
 * sends the pattern through the connection service on a background task. Device update messages
 * disable the item while synchronizing and re-enable and deselect it once synchronized. An unpair
 * message calls Clear, which drops the device update subscription.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using AlveTro.ISoundProcessors;
using Oblalin.SmartApp.Core.Services.Connection;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross;

namespace Oblalin.SmartApp.Core.ViewModels.Assist.VisualIndications
{
	public class VisualIndicationItem : ViewModelBase
	{
		#region Private fields
		private ICommand selectionCommand;
		/// <summary>
		/// MvvmCross messenger subscriptions last only while their token is held, so the tokens are
		/// kept in fields.
		/// </summary>
		private MvxSubscriptionToken deviceUpdateToken;
		private readonly MvxSubscriptionToken unpairDeviceToken;

		private bool selected;
		private bool enabled;
		#endregion

		public VisualIndicationItem(VisualIndication visualIndication, string name)
		{
			Name = name;
			VisualIndication = visualIndication;
			Enabled = true;
			Selected = false;

			IMvxMessenger messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

			deviceUpdateToken = messenger.SubscribeOnMainThread<DeviceUpdateMessage>(OnDeviceUpdate);
			unpairDeviceToken = messenger.SubscribeOnMainThread<UnpairDeviceMessage>(HandleUnpairDeviceStateChanged);
		}

		public String Name { get; }

		public VisualIndication VisualIndication { get; }

		public ICommand SelectionCommand => selectionCommand = selectionCommand ?? new MvxCommand(() =>
		{
			Selected = true;

			// The pattern call runs inside Task.Run so the main thread is not blocked while the
			// device is contacted.
			InvokeOnMainThread(async () =>
			{
				var connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();

				await Task.Run(() =>
				{
					connectionService.IndicatePattern(VisualIndication);
				});

			}, true);
		});

		public bool Enabled
		{
			get => enabled;
			private set
			{
				enabled = value;
				RaisePropertyChanged(() => Enabled);
			}
		}

		public bool Selected
		{
			get => selected;
			private set
			{
				selected = value;
				RaisePropertyChanged(() => Selected);
			}
		}

		/// <summary>
		/// Nulls the token after unsubscribing, so repeated calls do nothing. Only the device
		/// update subscription is removed here.
		/// </summary>
		public override void Clear()
		{
			var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

			if (deviceUpdateToken != null)
			{
				messenger.Unsubscribe<DeviceUpdateMessage>(deviceUpdateToken);
				deviceUpdateToken = null;
			}
		}

		#region Event handlers

		private void OnDeviceUpdate(DeviceUpdateMessage message)
		{
			// States other than Synchronizing and Synchronized leave Enabled and Selected
			// unchanged.
			if (message.Status == DeviceUpdateState.Synchronizing)
			{
				Enabled = false;
			}
			else if (message.Status == DeviceUpdateState.Synchronized)
			{
				Enabled = true;
				// Selection is reset only when a sync finishes.
				Selected = false;
			}
		}

		private void HandleUnpairDeviceStateChanged(UnpairDeviceMessage message)
		{
			Clear();
		}
		#endregion
	}
}
