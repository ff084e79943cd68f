using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands.Async.Factories
{
	public interface IAsyncMobileRelayCommandFactory
	{
		/// <summary>
		/// Same defaults as the sync factory: null predicate and a true pre-calculation value.
		/// </summary>
		IAsyncMobileRelayCommand Create(Func<Task> executeAction, Func<bool> canExecuteAction = null, bool defaultCanExecuteValueBeforeCalculationInMainThread = true);

		/// <summary>
		/// Executes are ignored while the previous execution has not finished.
		/// </summary>
		IAsyncMobileRelayCommand CreateSingularCommand(Func<Task> executeAction);
	}
}
