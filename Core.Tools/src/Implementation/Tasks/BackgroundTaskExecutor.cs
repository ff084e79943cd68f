/*
 * Runs work items one after another on the thread-pool scheduler and hands each result to a
 * continuation on the main-thread scheduler. Each new item is chained after the previous item's
 * main-thread continuation, so items and their continuations run strictly in scheduling order. The
 * chain shares one CancellationTokenSource and the last continuation in _lastTask; both are
 * created on the next schedule after Cancel clears them. If a background step faults or is
 * canceled, a main-thread continuation calls Cancel, which drops the whole chain, and reports the
 * exception, if there is one, to the item's handler.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Tasks;


namespace Core.Tools.Implementation.Tasks
{
	[Export(
		InstanceKind.NewInstance,
		typeof(IBackgroundTaskExecutor))]
	public class BackgroundTaskExecutor : IBackgroundTaskExecutor, IDisposable
	{
		#region Fields

		private readonly ITaskFactory _taskFactory;
		private readonly ITaskSchedulersProvider _taskSchedulersProvider;
		/// <summary>
		/// Shared by every task in the current chain. Null means no chain is active; the next
		/// schedule call creates a new one.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;

		/// <summary>
		/// Main-thread continuation of the most recently scheduled item; the next item starts only
		/// after it has run to completion.
		/// </summary>
		private Task _lastTask;

		#endregion


		#region .ctor

		public BackgroundTaskExecutor(ITaskFactory taskFactory, ITaskSchedulersProvider taskSchedulersProvider)
		{
			_taskFactory = taskFactory;
			_taskSchedulersProvider = taskSchedulersProvider;
		}

		#endregion


		#region Methods implementation of IBackgroundTaskExecutor

		/// <summary>
		/// Ready-made exception handler that rethrows the exception wrapped in an
		/// AggregateException.
		/// </summary>
		public static Action<Exception> RethrowException
		{
			get { return exception => { throw new AggregateException(exception); }; }
		}

		public void ScheduleTaskWithContinuation<T>(
				Func<T> threadPoolFunc,
				Action<T> mainThreadContinuation,
				Action<Exception> exceptionHandlingContinuation)
		{
			RecreateCancellationTokenIfNeeded();

			Task<T> task;

			if (_lastTask != null)
			{
				// OnlyOnRanToCompletion means a faulted or canceled predecessor leaves this task
				// canceled, and that cancellation then reaches the failure continuation of
				// ScheduleTaskInner.
				task = _taskFactory.ContinueWith(_lastTask, t => threadPoolFunc(),
												_cancellationTokenSource.Token,
												TaskContinuationOptions.OnlyOnRanToCompletion,
												_taskSchedulersProvider.ThreadPool);
			}
			else
			{
				task = _taskFactory.StartNew(threadPoolFunc, _cancellationTokenSource.Token,
											_taskSchedulersProvider.ThreadPool);
			}

			ScheduleTaskInner(mainThreadContinuation, exceptionHandlingContinuation, task);
		}

		public void Cancel()
		{
			if (_cancellationTokenSource == null)
			{
				return;
			}

			_cancellationTokenSource.Cancel();

			Cleanup();
		}

		public void ScheduleSingleTask(Func<Task> threadPoolTask, Action<Exception> exceptionHandlingContinuation)
		{
			// Adapts a Task-returning function to the async path: the result is always null and
			// the success continuation does nothing, so only the error handling remains.
			ScheduleAsyncTaskWithContinuation<object>(
					async () =>
							{
								await threadPoolTask();
								return null;
							},
					o =>
					{ },
					exceptionHandlingContinuation);
		}

		public void ScheduleAsyncTaskWithContinuation<T>(
				Func<Task<T>> threadPoolFunc,
				Action<T> mainThreadContinuation,
				Action<Exception> exceptionHandlingContinuation)
		{
			RecreateCancellationTokenIfNeeded();

			Task<T> task;

			if (_lastTask != null)
			{
				// Unwrap yields a task that completes when the Task returned by threadPoolFunc
				// completes, not when the function merely returns it, so the chain waits for the
				// whole asynchronous work.
				task = _taskFactory.ContinueWith(_lastTask, t => threadPoolFunc(),
												_cancellationTokenSource.Token,
												TaskContinuationOptions.OnlyOnRanToCompletion,
												_taskSchedulersProvider.ThreadPool).Unwrap();
			}
			else
			{
				task = _taskFactory.StartNew(threadPoolFunc, _cancellationTokenSource.Token,
											_taskSchedulersProvider.ThreadPool).Unwrap();
			}

			ScheduleTaskInner(mainThreadContinuation, exceptionHandlingContinuation, task);
		}

		private void ScheduleTaskInner<T>(Action<T> mainThreadContinuation, Action<Exception> exceptionHandlingContinuation,
										Task<T> backgroundTask)
		{
			// Runs on the main thread when the background task is faulted or canceled.
			// CancellationToken.None lets it run even after Cancel. It resets the chain first, and
			// only a faulted task has an Exception, so a plain cancellation is not reported.
			_taskFactory.ContinueWith(backgroundTask, t =>
														{
															Cancel();

															if (t.Exception != null)
															{
																exceptionHandlingContinuation(t.Exception);
															}
														},
									CancellationToken.None,
									TaskContinuationOptions.NotOnRanToCompletion,
									_taskSchedulersProvider.MainThread);

			// Cancel may already have cleared the chain; in that case no success continuation is
			// attached and _lastTask stays null.
			if (_cancellationTokenSource == null)
			{
				return;
			}

			// The token is captured because Cancel disposes the source and sets the field to null
			// before this continuation may run.
			var mainThreadTaskToken = _cancellationTokenSource.Token;
			var mainThreadTask = _taskFactory.ContinueWith(backgroundTask, t =>
			{
				// Cancel can be requested after the continuation was queued to the main thread but
				// before it runs, so the token is checked again here.
				if (mainThreadTaskToken.IsCancellationRequested)
				{
					return;
				}

				try
				{
					mainThreadContinuation(t.Result);
				}
				catch (Exception exception)
				{
					// An exception thrown by the continuation also resets the chain before it is
					// reported, so later items do not run after a failed continuation.
					Cancel();
					exceptionHandlingContinuation(exception);
				}
			},
				mainThreadTaskToken,
				TaskContinuationOptions.OnlyOnRanToCompletion,
				_taskSchedulersProvider.MainThread);

			// Becomes the predecessor of the next scheduled item.
			_lastTask = mainThreadTask;
		}

		#endregion


		#region Methods

		/// <summary>
		/// Lazily starts a new chain after Cancel or Dispose has cleared the previous one.
		/// </summary>
		private void RecreateCancellationTokenIfNeeded()
		{
			if (_cancellationTokenSource == null)
			{
				_cancellationTokenSource = new CancellationTokenSource();
			}
		}

		private void Cleanup()
		{
			// Forgetting the last task makes the next item start fresh instead of chaining onto a
			// canceled continuation.
			_lastTask = null;
			_cancellationTokenSource?.Dispose();
			_cancellationTokenSource = null;
		}

		#endregion

		#region Implementation of IDisposable

		public void Dispose()
		{
			Cancel();
		}

		#endregion
	}
}
