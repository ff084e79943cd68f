/*
 * Handles text typed into a test console. Only the exact command "activatelogs" does anything: it
 * adds a console log target to the log service and confirms this in a message box. A repeated
 * activation finds the existing target and returns silently, so the target is never added twice.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Instrumentation.Log;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.TestTools.Logs;

namespace Mobile.Infrastructure.TestInstrumentation
{
	[Export(typeof(IConsoleCommandService), InstanceKind.Process)]
	public class ConsoleCommandService : IConsoleCommandService
	{
		private readonly IFactory<Instrumentation.Log.IConsoleLogEventsTarget> _consoleLogsEventsTargetFactory;
		private readonly IDialogService _dialogService;
		private readonly ILogService _logService;

		public ConsoleCommandService(IDialogService dialogService, ILogServiceProvider logServiceProvider,
			IFactory<Instrumentation.Log.IConsoleLogEventsTarget> consoleLogsEventsTargetFactory)
		{
			_dialogService = dialogService;
			_logService = logServiceProvider.GetLogService();
			_consoleLogsEventsTargetFactory = consoleLogsEventsTargetFactory;
		}

		public void TryToExecute(String text)
		{
			// The comparison is exact and case-sensitive; any other text is ignored without
			// feedback.
			if (text != "activatelogs")
			{
				return;
			}

			if (_logService.FindTarget<Instrumentation.Log.IConsoleLogEventsTarget>() != null)
			{
				return;
			}

			_logService.AddTarget(_consoleLogsEventsTargetFactory.Create());
			// The dialog task is not awaited, so this method returns before the user closes the
			// message box.
			_dialogService.ShowMessageBoxAsync("Test Tools", "Logs are activated", MobileStrings.OK, PublicCancellationToken.None);
		}
	}
}
