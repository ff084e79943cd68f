/*
 * Creates IAsyncMobileRelayCommandWithBusy commands, either with a can-execute delegate and its
 * initial default value or from the execute delegate alone.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands.Async.Factories
{
	public interface IAsyncMobileRelayCommandWithBusyFactory
	{
		IAsyncMobileRelayCommandWithBusy Create(Func<Task> executeAction, Func<bool> canExecute, bool defaultCanExecuteValueBeforeCalculationInMainThread = true);
		IAsyncMobileRelayCommandWithBusy Create(Func<Task> executeAction);
	}
}
