/*
 * Disposable command core with a can-execute query and its change event, plus synchronous and
 * awaitable execution.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
	public interface IMobileCommandDispatcher : IDisposable
	{
		event EventHandler CanExecuteChanged;

		void RaiseCanExecuteChanged();
		bool CanExecute();

		void Execute();
		Task ExecuteAsync();
	}
}
