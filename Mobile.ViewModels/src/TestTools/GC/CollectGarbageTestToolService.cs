/*
 * Abstract base for a test tool that forces repeated full garbage collections away from the
 * calling thread.
 */
using Core.Tools.Tasks;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.ViewModels.TestTools.GC
{
	public abstract class CollectGarbageTestToolService : ICollectGarbageTestToolService
	{
		readonly ITaskSchedulersProvider _taskSchedulersProvider;

		protected CollectGarbageTestToolService(ITaskSchedulersProvider taskSchedulersProvider)
		{
			_taskSchedulersProvider = taskSchedulersProvider;
		}

		public virtual async Task CollectGarbageAsync()
		{
			// Runs five rounds of collect followed by waiting for finalizers on the provided
			// thread-pool scheduler. Objects released during one round's finalizers can therefore
			// be reclaimed in a later round. The returned task completes after the last round.
			await Task.Factory.StartNew(() =>
										{
											for (var i = 0; i < 5; ++i)
											{
												System.GC.Collect();
												System.GC.WaitForPendingFinalizers();
											}

											return;
										},
										CancellationToken.None,
										TaskCreationOptions.None,
										_taskSchedulersProvider.ThreadPool);
		}
	}
}
