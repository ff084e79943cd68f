/*
 * Starts four independent startup jobs on the thread pool and returns their tasks without waiting:
 * building the map container, setting up logging, initializing proto serializer mappings and
 * loading the local GUI settings for the build's broker. Every injected service is Lazy, so the
 * services used for logging are created on the pool thread inside the log task rather than when
 * this class is constructed. The caller must wait on the returned tasks before relying on these
 * singletons, and MainBootstrapper does so after building the main container.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Application.Exceptions;
using Core.Tools.Application.Instrumentation;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Instrumentation.IntelligenceLogging;
using Mobile.Domain.Instrumentation.Log;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.ExceptionRecognizer;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging;
using Mobile.Infrastructure.Instrumentation.Log;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.Instrumentation.Exceptions;
using PerformanceEventKind = Core.Tools.Application.Instrumentation.Performance.PerformanceEventKind;

namespace Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons
{
	public class IndependentSingletonsInitializer : IIndependentSingletonsInitializer
	{
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly Lazy<IExceptionRecognizer> _exceptionRecognizerLazy;
		private readonly Lazy<IExceptionSerializer> _exceptionSerializerLazy;
		private readonly Lazy<IHashCodeCalculator> _hashCodeCalculatorLazy;
		private readonly Lazy<Domain.Instrumentation.Log.ILogServiceFactory> _logServiceFactoryLazy;
		private readonly Lazy<Domain.Instrumentation.Log.ILogServiceProvider> _logServiceProviderLazy;
		private readonly Lazy<IMemoryStatusService> _memoryStatusServiceLazy;
		private readonly Lazy<IOperationSystemInfoProvider> _operationSystemInfoProviderLazy;
		private readonly Lazy<ISwitchableLoggerCreationStrategy> _switchableLoggerCreationStrategyLazy;
		private readonly Lazy<IUserMachineIdProvider> _userMachineIdProviderLazy;

		public IndependentSingletonsInitializer(
			IBuildConfiguration buildConfiguration,
			Lazy<IUserMachineIdProvider> userMachineIdProviderLazy,
			Lazy<IMemoryStatusService> memoryStatusServiceLazy,
			Lazy<IHashCodeCalculator> hashCodeCalculatorLazy,
			Lazy<IExceptionSerializer> exceptionSerializerLazy,
			Lazy<IOperationSystemInfoProvider> operationSystemInfoProviderLazy,
			Lazy<IExceptionRecognizer> exceptionRecognizerLazy,
			Lazy<Domain.Instrumentation.Log.ILogServiceProvider> logServiceProviderLazy,
			Lazy<Domain.Instrumentation.Log.ILogServiceFactory> logServiceFactoryLazy,
			Lazy<ISwitchableLoggerCreationStrategy> switchableLoggerCreationStrategyLazy)
		{
			_buildConfiguration = buildConfiguration;
			_userMachineIdProviderLazy = userMachineIdProviderLazy;
			_memoryStatusServiceLazy = memoryStatusServiceLazy;
			_hashCodeCalculatorLazy = hashCodeCalculatorLazy;
			_exceptionSerializerLazy = exceptionSerializerLazy;
			_operationSystemInfoProviderLazy = operationSystemInfoProviderLazy;
			_exceptionRecognizerLazy = exceptionRecognizerLazy;
			_logServiceProviderLazy = logServiceProviderLazy;
			_logServiceFactoryLazy = logServiceFactoryLazy;
			_switchableLoggerCreationStrategyLazy = switchableLoggerCreationStrategyLazy;
		}

		public Task[] BeginInitializationAsync(IndependentSingletonsCollection singletonsCollection)
		{
			// This outer measurement covers only starting the tasks, because Task.Run returns at
			// once; each job measures its own time inside its task.
			using (Measure("InitializeIndependentSingletonsAsync"))
			{
				var mapContainerInitTask = Task.Run(() =>
				{
					using (Measure("Build Map Container"))
						singletonsCollection.MapContainer.Build(true);
			});

			var logInitTask = Task.Run(() =>
			{
				using (Measure("Log initialization"))
				{
					ILogService logService;
					using (Measure("InstrumentationConfigurationService ctor"))
					{
						using (Measure("MobileIntelligenceServiceCreator Create"))
						{
							// The intelligence service is built from the build configuration and
							// six lazily created diagnostic services, including the exception hash
							// calculator.
							var intelligenceService = MobileIntelligenceServiceFactory.Instance.Create(
								_buildConfiguration,
								_userMachineIdProviderLazy.Value,
								_memoryStatusServiceLazy.Value,
								_hashCodeCalculatorLazy.Value,
								_exceptionSerializerLazy.Value,
								_operationSystemInfoProviderLazy.Value,
								_exceptionRecognizerLazy.Value
							);

							using (Measure("CreateLogConfigurator"))
							{
									// The log service is created and handed to the provider before
									// loggers are switched below, because the new strategy is
									// built on this same log service.
									logService = _logServiceFactoryLazy.Value.Create(intelligenceService);
								_logServiceProviderLazy.Value.Initialize(logService);
							}
						}
					}

					using (Measure("SwitchLoggersToLoggerFactoryStrategy"))
					{
						// The switchable strategy is handed a built-in strategy that is backed by
						// the new log service and a log events factory.
						var loggerStrategy = new BuiltInLoggerCreationStrategy(logService, new LogEventsFactory());
							_switchableLoggerCreationStrategyLazy.Value.Switch(loggerStrategy);
						}
						}
					});

				var protoSerializerInitTask = Task.Run(() =>
				{
					using (Measure("ProtoMessageSerializer"))
					{
						singletonsCollection.ProtoMessageSerializer.InitializeMappings();
					}
				});

				var localGuiSettingsLoadTask = Task.Run(() =>
				{
					using (Measure("Load local GUI Settings"))
					{
						// The provider is looked up by the build's original immutable simplified
						// broker name, and its sections are loaded only if required.
						singletonsCollection.LocalCrossBrokerGuiSettingsStorage
							.GetSettingsSectionsProviderForBroker(_buildConfiguration.OriginalImmutableSimplifiedName)
							.NotNull()
							.LoadIfRequired();
					}
				});

				// The tasks already run concurrently, so this array does not order them. A failure
				// in any of them surfaces only when the caller waits.
				return new[]
				{
					mapContainerInitTask,
					logInitTask,
					protoSerializerInitTask,
					localGuiSettingsLoadTask
				};
			}
		}

		/// <summary>
		/// Returns the measurement as an IDisposable; disposing it ends the measured interval,
		/// which is why each step sits in a using block.
		/// </summary>
		private static IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info)
		{
			return StartupPerformanceService.Instance.Measure(name, level, PerformanceEventKind.Startup);
		}
	}
}
