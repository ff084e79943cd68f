/*
 * Runs the deferred part of application startup on the main thread. ScheduleInit queues Initialize
 * on the dispatcher, measured as a startup performance event, then queues a background-priority
 * step that logs the time spent on logging and stops startup performance collection. Initialize
 * brings up general services, lazy feature loaders and persistence monitors by resolving them from
 * the component context, and some services only when build configuration switches allow them.
 * Subclasses can extend Initialize and use the protected Resolve for their own services.
 */
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection.Managers;
using Mobile.Domain.Connection.Reconnect;
using Mobile.Domain.CId.Storage;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Instrumentation.Log;
using Mobile.Domain.MaintenanceMode;
using Mobile.Domain.Network;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Trading.Positions;
using Mobile.Infrastructure.Account;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Blotter.Bootstrapper;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Connection.BestProxy;
using Mobile.Infrastructure.Connection.Troubleshooting;
using Mobile.Infrastructure.Copy.Bootstrapper;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Maintenance;
using Mobile.Infrastructure.Network.Ping;
using Mobile.Infrastructure.PromptReview;
using Mobile.Infrastructure.Server.Connection.CId.GuiSettings;
using Mobile.Infrastructure.Server.Reconnect;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Threading;
using Mobile.Infrastructure.Trading;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.Monitors;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Vibration;

namespace Mobile.Infrastructure.Application.Startup.Main.IdleState
{
	public abstract class MainApplicationIdleStateInitializer : IMainApplicationIdleStateInitializer
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainApplicationIdleStateInitializer));
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IComponentContext _componentContext;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		protected MainApplicationIdleStateInitializer(IBuildConfiguration buildConfiguration,
			IMainThreadDispatcher mainThreadDispatcher,
			IComponentContext componentContext)
		{
			_buildConfiguration = buildConfiguration;
			_mainThreadDispatcher = mainThreadDispatcher;
			_componentContext = componentContext;
		}

		public void ScheduleInit()
		{
			_mainThreadDispatcher.ExecuteAsync(() =>
			{
				StartupPerformanceService.Instance.Measure(Initialize, null, PerformanceEventLevel.Info,
					PerformanceEventKind.Startup);
				// This is called from inside the queued job, so the stop step is queued only after
				// Initialize has finished.
				ScheduleStopMeasurements();
			});
		}

		protected virtual void Initialize()
		{
			InitializeServices();
			InitializeLazyAppsLoaders();
			InitializePersistenceRelatedMonitors();

			// The KYC dialog manager is resolved in a separate dispatcher job, which runs after
			// the current initialization job.
			_mainThreadDispatcher.ExecuteAsync(() => Resolve<IKycDialogManager>());
		}

		private void InitializeServices()
		{
			Resolve<INetworkStateProvider>();
			Resolve<IPositionRecalculationService>();

			Resolve<ThreadsStateDaemon>();

			// The async initialization is started but not awaited; IgnoreResult discards the
			// returned task.
			Resolve<IStartupPerformanceNotificationService>().InitializeAsync().IgnoreResult();
			Resolve<IIndicatorRegistry>();
			Resolve<IOnTradingAccountDisableDisconnectionService>();

			Resolve<IShowCreateAccountPageIfNoTradingAccountsService>();
			Resolve<IStartupPerformanceLogService>().Initialize();

			Resolve<ISocketHealthyCheckDaemon>();
			Resolve<ILanguageSwitchHandler>();
			Resolve<IKnownServersPingMonitor>();
			Resolve<MobileThreadDispatcherBackgroundActivityMonitor>();

			Resolve<ITraderAccountsCacheManager>();

			InitializeMaintenanceMode();

			// Broker-specific and prompt-review services are created only when the build
			// configuration turns them on.
			if (_buildConfiguration.IsElronexBroker)
				Resolve<IElronexActivityPingService>();

			if (_buildConfiguration.ShowPromptReview)
				Resolve<IPromptReviewDaemon>();

			Resolve<ProxyListLoggerDaemon>();
			Resolve<ProxyListSaverDaemon>();
			Resolve<BpaBackgroundUpdateDaemon>();
			Resolve<IInvitedTradersCountRepository>();
			Resolve<IInvalidAccountsStateMonitor>();
		}

		private void InitializeMaintenanceMode()
		{
			Resolve<IMaintenanceModeInfoService>();
			Resolve<IMaintenanceReconnectionService>();

			// The info and reconnection services are always resolved, but automatic navigation to
			// maintenance only happens when the build enables maintenance mode.
			if (_buildConfiguration.MaintenanceModeEnabled)
				Resolve<IMaintenanceNavigationAutoStartupService>();
		}

		private void InitializePersistenceRelatedMonitors()
		{
			Resolve<PersistenceAutomaticSaveService>();
			Resolve<IPersistenceServiceSaveOnAppDeactivatedMonitor>();
		}


		private void InitializeLazyAppsLoaders()
		{
			// The current app is initialized here if needed, before the copy and blotter loaders
			// are created.
			Resolve<ICurrentAppAutomaticInitializationService>().InitializeCurrentAppIfNeeded();
			Resolve<ICopyFeatureLazyLoader>();
			Resolve<IBlotterLazyFeatureLoader>();
		}


		private void ScheduleStopMeasurements()
		{
			Resolve<IMainThreadDispatcher>().ExecuteAsync(() =>
			{
				_logger.Info("Time spent on logging during start: {0}",
					Resolve<ILogServiceProvider>().GetLogService().GetTimeSpentOnProcessingLogMessages().ToString());

				// Measurement is detached from both the container this class resolves from and the
				// root resolver's container.
				ContainerPerformanceService.DetachMeasurementFromContainerActivations(Resolve<IContainer>());
				ContainerPerformanceService.DetachMeasurementFromContainerActivations(
					RootResolver.Instance.Resolve<IContainer>());
				StartupPerformanceService.Instance.StopActivated();
				StartupPerformanceService.Instance.StopToCollectMeasuring();
			}, DispatcherPriority.Background, PublicCancellationToken.None);
		}

		/// <summary>
		/// Protected so subclasses that extend Initialize can resolve from the same context.
		/// </summary>
		protected T Resolve<T>()
		{
			return _componentContext.Resolve<T>();
		}
	}
}
