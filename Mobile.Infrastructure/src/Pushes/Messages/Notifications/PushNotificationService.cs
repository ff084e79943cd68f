/*
 * Turns a translated push into a platform notification, as the listener at the end of push
 * processing. A push is dropped when it targets the account already open in a foregrounded,
 * connected app, unless the push asks to be shown anyway. Otherwise the deeplink creator makes its
 * relative links absolute and a default link is chosen. The notification is then shown with the
 * current sound and vibration settings.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Configuration;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Notifications;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
	[Export(typeof(IPushNotificationService))]
	[Export(typeof(IPushListener))]
	public class PushNotificationService : IPushNotificationService, IPushListener
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushNotificationService));

		private readonly IDeeplinkCreator _deeplinkCreator;
		private readonly IForegroundApplicationState _foregroundApplicationState;
		/// <summary>
		/// The settings are read through Lazy.Value on every shown push rather than at
		/// construction, so the first displayed notification creates them.
		/// </summary>
		private readonly Lazy<DeviceCloudNotificationsSettingsMemento> _notificationsSettingsMemento;
		private readonly IPlatformNotificationService _platformNotificationService;
		private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
		private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;

		public PushNotificationService(
			IPlatformNotificationService platformNotificationService,
			IForegroundApplicationState foregroundApplicationState,
			IServerConnectionStatusProvider serverConnectionStatusProvider,
			IDeeplinkCreator deeplinkCreator,
			Lazy<DeviceCloudNotificationsSettingsMemento> notificationsSettingsMemento,
			IShowDevelopmentFeatures showDevelopmentFeatures)
		{
			_platformNotificationService = platformNotificationService;
			_foregroundApplicationState = foregroundApplicationState;
			_serverConnectionStatusProvider = serverConnectionStatusProvider;
			_deeplinkCreator = deeplinkCreator;
			_notificationsSettingsMemento = notificationsSettingsMemento;
			_showDevelopmentFeatures = showDevelopmentFeatures;
		}

		public void OnPushReceived(IPush push)
		{
			// фильтруем "все входящие push" чтобы исключить повторное получение событий выбранного счета
			// если активен счет 60 и на нём это событие уже видно, для счетов 57, 13, 7 этот push будет показан
			var currentAccount = _serverConnectionStatusProvider.CurrentTraderAccount;
			// A push is dropped only when every condition holds. A background app, an unready
			// connection, no current account, a different login or ShowForSelectedAccount each let
			// it through.
			if (_foregroundApplicationState.IsActive
				&& _serverConnectionStatusProvider.IsReady
				&& currentAccount is not null
				&& currentAccount.TraderLogin == push.AccountLogin
				&& !push.ShowForSelectedAccount)
			{
				// Detailed state is logged only when test tools are shown. It reads the current
				// account from the provider again rather than using currentAccount.
				_logger.Info(_showDevelopmentFeatures.ShowTestTools
					? $"CTXM-11095 Push ignored. "
					  + $"current trader login: {_serverConnectionStatusProvider.CurrentTraderAccount?.TraderLogin.ToStringOrNullValue()}; "
					  + $"push account login: {push.AccountLogin.ToStringOrNullValue()}; "
					  + $"is in foreground: {_foregroundApplicationState.IsActive}; "
					  + $"is server connection ready: {_serverConnectionStatusProvider.IsReady};"
					: "OnNotificationReceived: ignored");

				return;
			}

			// Default link priority is an explicit relative link, then account plus plant, then
			// account alone, then a generic link. For example, no relative link, login 57 and an
			// empty plant give CreateAbsolute(57).
			var defaultLink = push.DefaultRelativeLink.HasChars()
				? _deeplinkCreator.CreateAbsolute(push.DefaultRelativeLink)
				: push.AccountLogin.HasValue
					? push.PlantId.HasChars()
						? _deeplinkCreator.CreateAbsolute(push.AccountLogin.Value, push.PlantId)
						: _deeplinkCreator.CreateAbsolute(push.AccountLogin.Value)
					: _deeplinkCreator.CreateAbsolute();

			string firstLink = null;
			string firstActionTitle = null;

			// An action is added only when its relative link is non-null. Unlike the default link,
			// an empty string is not excluded here.
			if (push.FirstRelativeLink is not null)
			{
				firstLink = _deeplinkCreator.CreateAbsolute(push.FirstRelativeLink);
				firstActionTitle = push.FirstActionTitle;
			}

			string secondLink = null;
			string secondActionTitle = null;

			// The second action follows the same rule on its own, so it can exist without the
			// first.
			if (push.SecondRelativeLink is not null)
			{
				secondLink = _deeplinkCreator.CreateAbsolute(push.SecondRelativeLink);
				secondActionTitle = push.SecondActionTitle;
			}

			var notification = new PlatformNotification(
				push.GroupName,
				push.Title, push.Subtitle, push.Body,
				defaultLink,
				firstLink, firstActionTitle,
				secondLink, secondActionTitle,
				push.ImageUrl,
				_notificationsSettingsMemento.Value.IsSoundEnabled,
				_notificationsSettingsMemento.Value.IsVibrationEnabled);

			_platformNotificationService.Show(notification);
		}
	}
}
