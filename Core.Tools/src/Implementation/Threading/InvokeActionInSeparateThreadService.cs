/*
 * Runs work on thread-pool threads. The function overload always returns to the main thread
 * through the dispatcher at Middle priority, giving the continuation either the result or the
 * caught exception wrapped in TaskResultArgs. The action overload is fire-and-forget: its
 * exceptions are only logged.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading;


namespace Core.Tools.Implementation.Threading
{
	[Export(
		InstanceKind.Singleton,
		typeof(IInvokeActionService),
		typeof(InvokeActionInSeparateThreadService))]
	public class InvokeActionInSeparateThreadService : IInvokeActionService
	{
		#region Static fields & constants

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("InvokeActionInSeparateThreadService");

		#endregion


		#region Fields

		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		#endregion


		#region .ctor

		public InvokeActionInSeparateThreadService(IMainThreadDispatcher mainThreadDispatcher)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		#endregion


		#region Methods implementation of IInvokeActionService

		public void ExecuteAsync<T>(Func<T> threadPoolFunc, Action<TaskResultArgs<T>> continueWith)
		{
			ThreadPool.QueueUserWorkItem(state =>
											{
												try
												{
													var operationResult = threadPoolFunc();
													_mainThreadDispatcher.ExecuteAsync(
															() =>
															{
																var result = new TaskResultArgs<T>(operationResult, null);
																continueWith(result);
															}, DispatcherPriority.Middle,
															PublicCancellationToken.None);
												}
												catch (Exception exception)
												{
													_mainThreadDispatcher.ExecuteAsync(
															() =>
															{
																// On failure the continuation receives default(T)
																// together with the exception.
																var result = new TaskResultArgs<T>(default(T), exception);
																continueWith(result);
															}, DispatcherPriority.Middle,
															PublicCancellationToken.None);
												}
											});
		}

		public void ExecuteAsync(Action action)
		{
			ThreadPool.QueueUserWorkItem(
				state =>
				{
					try
					{
						action();
					}
					catch (Exception e)
					{
						_logger.Error(e, $"Exception in {nameof(InvokeActionInSeparateThreadService)}");
					}
				});
		}

		#endregion
	}
}
