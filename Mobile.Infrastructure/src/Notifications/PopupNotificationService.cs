/*
 * Relays popup notifications to subscribers through the Added, BroughtIntoView and Removed events,
 * and can remove one after a delay. Each delayed close gets its own timer, kept in a set until it
 * fires so that Dispose can dispose any still pending.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.PopupNotifications;
using Mobile.ViewModels.Notifications;

namespace Mobile.Infrastructure.Notifications {
	[Export(typeof(IMobileNotificationAggregator), typeof(IPopupNotificationService))]
	public sealed class PopupNotificationService : IPopupNotificationService, IMobileNotificationAggregator {
		private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
		private readonly HashSet<IPowerConsumingMainThreadTimer> _activeTimers = new HashSet<IPowerConsumingMainThreadTimer>();

		public PopupNotificationService(IPowerConsumingMainThreadTimerFactory timerFactory) {
			_timerFactory = timerFactory;
		}

		public event Action<IPopupNotification> Added;
		public event Action<IPopupNotification> BroughtIntoView;
		public event Action<IPopupNotification> Removed;

		public void ShowNotification(IPopupNotification notification) {
			Added.Raise(notification);
		}

		public void CloseNotificationWithDelay(IPopupNotification notification) {
			// The timer is repeating, but its first tick raises Removed, drops the timer from the
			// set and disposes it, so it fires once. The delay is the notification's
			// DismissInterval, or the default when that is null.
			var timer = _timerFactory.Create(ScheduleMode.Repeating);
			timer.Interval = notification.DismissInterval ?? PopupNotificationConstants.DefaultDismissInterval;
			timer.Tick += () => {
				Removed.Raise(notification);
				_activeTimers.Remove(timer);
				timer.Dispose();
			};
			_activeTimers.Add(timer);
			timer.Start();
		}

		public void BringNotificationIntoViewNotification(IPopupNotification notification) {
			BroughtIntoView.Raise(notification);
		}

		public void CloseNotificationImmediately(IPopupNotification notification) {
			Removed.Raise(notification);
		}
		public void Dispose() {
			_activeTimers.DisposeAll();
		}
	}
}
