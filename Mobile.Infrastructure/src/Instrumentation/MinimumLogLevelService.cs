/*
 * Connects the log service's current level to the full-log flag kept in LogLevelMemento.
 * Initialize applies Debug when the flag is set and Info otherwise. SetMinimumLogLevel writes the
 * level to the log service and stores back whether it is Debug, so no level other than Debug or
 * Info is restored from the memento.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Instrumentation.Log;
using Mobile.ViewModels.Apps.Menu.Items.LogLevels;
using Mobile.ViewModels.Instrumentation;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation
{
	[Export(InstanceKind.Single, typeof(IMinimumLogLevelService), typeof(IMinimumLogLevelInitializationService))]
	public class MinimumLogLevelService : IMinimumLogLevelService, IMinimumLogLevelInitializationService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MinimumLogLevelService));
		private readonly LogLevelMemento _logLevelMemento;
		private readonly ILogService _logService;

		public MinimumLogLevelService(ILogServiceProvider logServiceProvider, LogLevelMemento logLevelMemento)
		{
			_logLevelMemento = logLevelMemento;
			_logService = logServiceProvider.GetLogService();
		}

		public void Initialize()
		{
			SetMinimumLogLevel(_logLevelMemento.IsFullLogEnabled ? LogLevelEnum.Debug : LogLevelEnum.Info);
		}

		/// <summary>
		/// Handlers are attached directly to the log service's LogLevelChanged. They therefore fire
		/// for any change of that service's level, not only for changes made here.
		/// </summary>
		public event Action MinimumLogLevelInvalidated
		{
			add { _logService.LogLevelChanged += value; }
			remove { _logService.LogLevelChanged -= value; }
		}


		public LogLevelEnum MinimumLogLevel => _logService.LogLevel.EnumValue;

		public void SetMinimumLogLevel(LogLevelEnum logLevelEnum)
		{
			_logService.LogLevel = LogLevel.For(logLevelEnum);
			// Only Debug sets the flag and every other level clears it. A later Initialize call
			// turns any non-Debug level back into Info.
			_logLevelMemento.IsFullLogEnabled = logLevelEnum == LogLevelEnum.Debug;
			_logger.Info($"Minimum log level was set and saved to {logLevelEnum}");
		}
	}
}
