/*
 * Builds dispatchers for a command object. The two methods differ only in the execute delegate,
 * Func<Task> in one and Action in the other. Both take a can-execute delegate and an initial
 * default value.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
	public interface IMobileCommandDispatcherFactory
	{
		IMobileCommandDispatcher CreateAsyncCommandDispatcher(object command, Func<bool> canExecuteFunc, Func<Task> executeAsyncFunc, bool defaultCanExecuteValueBeforeCalculationInMainThread);
		IMobileCommandDispatcher CreateCommandDispatcher(object command, Func<bool> canExecuteFunc, Action executeAction, bool defaultCanExecuteValueBeforeCalculationInMainThread);
	}
}
