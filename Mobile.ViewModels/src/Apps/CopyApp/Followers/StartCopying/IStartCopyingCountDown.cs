/*
 * Countdown with a current integer value, started asynchronously, that raises Updated for
 * listeners and is disposable.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
	public interface IStartCopyingCountDown : IDisposable
	{
		int Value { get; }

		Task StartAsync();

		event Action Updated;
	}
}
