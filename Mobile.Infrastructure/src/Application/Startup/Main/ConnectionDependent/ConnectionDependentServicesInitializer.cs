/*
 * Creates groups of container-registered services at three connection milestones: before a
 * connection starts, on connection to the server and on connection to the CId. Each group is
 * resolved at most once, guarded by its own flag, so later reconnects repeat nothing. Most
 * resolved instances are discarded, so resolving is what brings these services into being. The
 * class is exported as a single instance, so the flags hold for the life of that container.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Storage;
using Mobile.Domain.Connection.Logging;
using Mobile.Domain.Connection.Managers;
using Mobile.Infrastructure.Account;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Network.Ping;
using Mobile.Infrastructure.Server;
using Mobile.Infrastructure.Server.Connection.CId.GuiSettings;
using Mobile.Infrastructure.Server.Managers;
using Mobile.Infrastructure.Server.Managers.CidStateMachine;
using Mobile.Infrastructure.Server.Reconnect;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Trading;
using Mobile.ViewModels.Accounts.ValueSources;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Monitors;
using Mobile.ViewModels.Notifications.PopupNotifications;
using Mobile.ViewModels.Services.Vibration;

namespace Mobile.Infrastructure.Application.Startup.Main.ConnectionDependent
{
	[Export(InstanceKind.SingleInstance, typeof(IConnectionDependentServicesInitializer))]
	public class ConnectionDependentServicesInitializer : IConnectionDependentServicesInitializer
	{
		private readonly IComponentContext _componentContext;
		/// <summary>
		/// Each flag is set on the first call of its handler and is never reset.
		/// </summary>
		private bool _onBeforeConnectionStartedInitialized;
		private bool _onFirstConnectionToCidInitialized;
		private bool _onFirstConnectionToServerInitialized;

		public ConnectionDependentServicesInitializer(IComponentContext componentContext)
		{
			_componentContext = componentContext;
		}

		public void OnBeforeConnectionStarted()
		{
			// Without checking a value and setting a property value we have calling this method in the following flow:
			// OnBeforeConnectionStarted->OnConnected->OnBeforeConnectionStarted->OnDisconnected->
			// OnBeforeConnectionStarted->OnConnected->OnDisconnected
			if (_onBeforeConnectionStartedInitialized) return;
			// The flag is set before resolving, so if a resolve throws, this group is not
			// attempted again on later calls.
			_onBeforeConnectionStartedInitialized = true;

			// The returned instances are ignored, and only the act of resolving each service
			// matters here.
			Resolve<LoginTimeoutErrorReporter>();
			Resolve<ICIdAccountRegistrationObserver>();
			Resolve<IAutoConnectDaemon>();
			Resolve<SslCertificateErrorLogger>();
			Resolve<IIsCreatingAnyTradingAccountValueSource>();
			Resolve<ICIdAndServerConnectionsReadyObserver>();
			Resolve<IConnectionErrorsPingService>();
			Resolve<ICurrentAccountAccessRevokeMonitor>();
			Resolve<OAuthLoginTimeoutErrorReporter>();
		}

		public void OnConnectedToServer()
		{
			// Same once-only guard as above, independent of the CId group, so server and CId
			// connections can arrive in either order.
			if (_onFirstConnectionToServerInitialized) return;
			_onFirstConnectionToServerInitialized = true;

			Resolve<IReconnectWhenCriticalSymbolPropertiesChangesService>();
			Resolve<INotEnoughBalanceEventSource>();
			Resolve<INotEnoughMoneyDialogService>();
			Resolve<IPriceAlertsPopupService>();
			Resolve<ITradeCommandVibrationSupervisor>();
			Resolve<ITradePopupsSupervisor>();
			Resolve<MobileNetworkStateReconnectionSupervisor>();
		}

		public void OnConnectedToCid()
		{
			if (_onFirstConnectionToCidInitialized) return;
			_onFirstConnectionToCidInitialized = true;

			Resolve<ICidConnectionStateMachine>();
			Resolve<IUserRegionChangedReconnectionSupervisor>();
			Resolve<IConnectionSupervisor>();
			// In this group only the timezone sync and the language service are called after
			// resolving; the others are only resolved.
			Resolve<ICidTimezoneShiftSyncService>()
				.Start();

			Resolve<ICidPreferredLanguageSaveService>()
				.StartLoadingLanguageFromProfileIfRequired();

			Resolve<ICrossBrokerGuiSettingsLoadingMonitor>();
		}

		private T Resolve<T>()
		{
			return _componentContext.Resolve<T>();
		}
	}
}
