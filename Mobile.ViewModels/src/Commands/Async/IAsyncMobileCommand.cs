/*
 * Disposable mobile command that can also be executed and awaited as a Task.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.Async
{
	public interface IAsyncMobileCommand : IMobileCommand, IDisposable
	{
		Task ExecuteAsync();
	}
}
