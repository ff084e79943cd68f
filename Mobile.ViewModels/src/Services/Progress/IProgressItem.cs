/*
 * Handle to a running progress display, ended by Stop or by Dispose.
 */
using System;

namespace Mobile.ViewModels.Services.Progress
{
	public interface IProgressItem : IDisposable
	{
		void Stop();
	}
}
