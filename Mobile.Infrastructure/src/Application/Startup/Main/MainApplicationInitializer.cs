/*
 * Drives the main phase of startup against the main container in a fixed order. It starts the
 * persistence load, queues analytics setup, sets up threading, culture and diagnostics services,
 * initializes the global resolver, resolves the services needed before first navigation, and then
 * lets the subclass run its startup handler. Each step is timed through the startup performance
 * service. Afterwards it marks services as initialized, queues the initialized signal on the main
 * thread, and schedules idle-state initialization.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Localization;
using Core.Tools.NotifyPropertyChanged;
using Core.Tools.Threading;
using Mobile.Domain.Account.TemporaryUnavailable;
using Mobile.Domain.Analytic;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Storage;
using Mobile.Domain.Localization;
using Mobile.Domain.Persistence;
using Mobile.Domain.Threading;
using Mobile.Infrastructure.Account;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.Infrastructure.Analytic.Monitors;
using Mobile.Infrastructure.Analytic.Monitors.CampaignData;
using Mobile.Infrastructure.Analytic.Monitors.Identification;
using Mobile.Infrastructure.Analytic.Monitors.Time;
using Mobile.Infrastructure.Analytic.Monitors.TradingAccount;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.CId;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Persistence;
using Mobile.Infrastructure.Server.Managers.ServerStateMachine;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Services.WhatsNew;
using Mobile.Infrastructure.Threading;
using Mobile.Infrastructure.Threading.Monitoring;
using Mobile.ViewModels.Builders.Commands.Async;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Monitors;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.Infrastructure.Application.Startup.Main
{
	public abstract class MainApplicationInitializer : IMainApplicationInitializer
	{
		protected static readonly ILogger Logger = LoggerFactory.GetClassLogger("MainApplicationInitializer");
		private readonly IComponentContext _mainContainer;
		protected readonly IBuildConfiguration BuildConfiguration;

		protected MainApplicationInitializer(
			IBuildConfiguration buildConfiguration,
			IComponentContext mainContainer)
		{
			BuildConfiguration = buildConfiguration;
			_mainContainer = mainContainer;
		}

		protected abstract void InvokeStartupHandler();

		public void BeginInitializeAsync()
		{
			// LoadAsync is started but not awaited, so loading continues while the remaining steps
			// run.
			MeasuredInvoke(InitializePersistenceServiceAsync);

			// Not wrapped in MeasuredInvoke because it only queues work; the queued body measures
			// itself.
			InitializeAnalyticsPostponed();

			// Runs before the global resolver is initialized, so these services are obtained from
			// the main container directly.
			MeasuredInvoke(InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized);
			MeasuredInvoke(InitializeResolver);

			MeasuredInvoke(InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation);

			MeasuredInvoke(InvokeStartupHandler);

			ServicesInitializedStatus.MarkAsInitialized();

			// The signal is set on the main thread and the returned task is ignored, so this
			// method returns without waiting for it.
			Resolve<IMainThreadDispatcher>().ExecuteAsync(() =>
			{
				Resolve<MainApplicationInitializedSignalService>().SetSystemInitialized();
			}).IgnoreResult();

			Resolve<IMainApplicationIdleStateInitializer>().ScheduleInit();
		}

		private void InitializeResolver()
		{
			Core.Tools.Application.Resolver.Instance.Initialize(_mainContainer);
		}

		private void InitializeAnalyticsPostponed()
		{
			Resolve<IMainThreadDispatcher>().ExecuteAsync(() =>
			{
				using (Measure(nameof(InitializeAnalyticsPostponed)))
				{
					Resolve<IAnalyticService>().Initialize();
					// Resolved only to construct these objects; the returned instances are
					// discarded.
					Resolve<IUtmParametersAnalyticsSender>();
					Resolve<IAnalyticIdentificationMonitor>();
					Resolve<IAnalyticServiceDeviceTokenSender>();
					Resolve<IFifteenSecondsInAppAnalyticMonitor>();
					Resolve<IKycProfileSectionsMonitor>();
					Resolve<ITradingAccountCreatedAnalyticMonitor>();
					Resolve<Infrastructure.Analytic.Monitors.Trading.ITradingAnalyticMonitor>();
					Resolve<IAttributionSystemsAnalyticMonitor>();
				}
			},
			DispatcherPriority.BelowNormal, PublicCancellationToken.None);
		}

		/// <summary>
		/// Virtual so subclasses can add steps; an override that skips base leaves the raise
		/// strategy and the culture settings unapplied.
		/// </summary>
		protected virtual void InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized()
		{
			NotifyPropertyChangedRaiseStrategy.SetInstance(Resolve<INotifyPropertyChangedRaiseStrategy>());

			// The command dispatcher factory is installed only when DroidMainThreadFeature is on.
			if (DroidMainThreadFeature.IsOn)
			{
				MobileCommandDispatcherFactory.SetInstance(Resolve<IMobileCommandDispatcherFactory>());
			}

			Resolve<IMobileLocalizationService>().ApplyCultureSettingsToAllThreads();
			Resolve<ICurrentCultureServiceInitializer>().Initialize();
			Resolve<ICurrentCultureService>().ApplyCurrentCulture();

			Resolve<ICidPreferredLanguageSaveService>();

			// Dispatcher event counters are resolved only when performance counters are enabled in
			// settings.
			if (DispatcherPerformanceCountersSettings.IsEnabled)
			{
				Resolve<MainThreadDispatcherEventsLogCounter>();

				if (DroidMainThreadFeature.IsOn)
				{
					Resolve<UIThreadDispatcherEventsLogCounter>();
				}
			}
		}

		private void InitializeGoogleAnalyticService()
		{
			Resolve<IScreenAnalyticService>().Initialize();
		}

		protected virtual void InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation()
		{
			Resolve<ICleanupFileCachesAfterInstallService>();
			Resolve<IServerConnectionStateMachine>().Restart();
			Resolve<IShowBrokerIsSuspendedNotificationMonitor>();
			Resolve<IEulaConfirmationService>();
			Resolve<IKeyboardUIThreadEventsSource>();
			Resolve<GuiSettingsLoadingFailedNotificator>();
			Resolve<IMinimumLogLevelInitializationService>().Initialize();
			Resolve<IAuthTokenPersistenceMonitor>();
			Resolve<ITemporaryUnavailableAccountsMonitor>();
			Resolve<IFirebaseReferralLinkMonitor>();
			Resolve<IAutomaticRedirector>();
			Resolve<IBalanceSyncService>();
			Resolve<IWhatsNewService>();
			// Timed separately, so screen analytics setup appears as its own entry within this
			// step's measurement.
			MeasuredInvoke(InitializeGoogleAnalyticService);
			Logger.Info("All services initialized");
		}

		private void InitializePersistenceServiceAsync()
		{
			Resolve<IPersistenceService>().LoadAsync();
		}

		/// <summary>
		/// Goes straight to the main container, so it works before the global resolver is
		/// initialized.
		/// </summary>
		protected T Resolve<T>() => _mainContainer.Resolve<T>();

		/// <summary>
		/// Delegates to the startup performance service, which runs and times action at the given
		/// level.
		/// </summary>
		private static void MeasuredInvoke(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info)
		{
			StartupPerformanceService.Instance.Measure(action, name, level);
		}

		/// <summary>
		/// Returns a scope whose disposal ends the measurement, for use in using blocks.
		/// </summary>
		private static IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info)
		{
			return StartupPerformanceService.Instance.Measure(name, level);
		}
	}
}
