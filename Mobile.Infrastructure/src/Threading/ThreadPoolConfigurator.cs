/*
 * When the worker-thread minimum is below 10, sets both thread pool minimums to 10, including the
 * I/O completion minimum whatever its current value.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Threading;

namespace Mobile.Infrastructure.Threading
{
	public class ThreadPoolConfigurator : IThreadPoolConfigurator
	{
		private const Int32 MinimumThreadsCount = 10;

		public void Configure()
		{
			Int32 minWorkersCount, minIOCCount;
			ThreadPool.GetMinThreads(out minWorkersCount, out minIOCCount);

			if (minWorkersCount < MinimumThreadsCount)
			{
				ThreadPool.SetMinThreads(MinimumThreadsCount, MinimumThreadsCount);
			}
		}
	}
}
