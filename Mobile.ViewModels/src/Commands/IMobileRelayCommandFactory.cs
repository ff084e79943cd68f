using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands
{
	public interface IMobileRelayCommandFactory
	{
		/// <summary>
		/// canExecute defaults to null, and the pre-calculation value defaults to true.
		/// </summary>
		IMobileCommand Create(Action execute, Func<bool> canExecute = null, bool defaultCanExecuteValueBeforeCalculationInMainThread = true);

		/// <summary>
		/// Without a canExecute; canExecuteChanged is the value CanExecute has before it is first
		/// calculated in the main thread.
		/// </summary>
		IMobileCommand Create(Action execute, bool canExecuteChanged);
	}
}
