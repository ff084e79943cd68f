/*
 * Keeps one value in two copies, one for the UI thread and one for the main thread, and each copy
 * is written only by work queued on its own dispatcher. SetValue queues both writes without
 * awaiting them, so for a while the two copies can differ. Each setter ignores a value equal to
 * the stored one; otherwise it stores the value, then raises the plain change event followed by
 * the old-and-new event.
 */
using System;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Mobile.Domain.Context
{
	public sealed class ThreadSafeContext<T> : IThreadSafeContext<T>
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		private T _mainThreadValue;
		private T _uiThreadValue;

		
		public event Action ChangedInUiThread;
		public event Action ChangedInMainThread;
		
		public event DidChangeValueDelegate<T> DidChangeValueInMainThread;
		public event DidChangeValueDelegate<T> DidChangeValueInUIThread;
		
		public ThreadSafeContext(T value, IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
		{
			_uiThreadValue = value;
			_mainThreadValue = value;
			_mainThreadDispatcher = mainThreadDispatcher;
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public void SetValue(T value)
		{
			// The UI write is queued before the main write. Neither is awaited, and
			// PublicCancellationToken.None means neither can be cancelled.
			_uiThreadDispatcher.ExecuteAsync(() =>
			{
				UiThreadValue = value;
			}, DispatcherPriority.Normal, PublicCancellationToken.None);

			_mainThreadDispatcher.ExecuteAsync(() =>
			{
				MainThreadValue = value;
			}, DispatcherPriority.Normal, PublicCancellationToken.None);
		}

		public T UiThreadValue
		{
			get => _uiThreadValue;
			private set
			{
				if (_uiThreadValue?.Equals(value) == true)
				{
					return;
				}

				var oldValue = _uiThreadValue;
				_uiThreadValue = value;
				ChangedInUiThread.Raise();
				DidChangeValueInUIThread?.Invoke(oldValue, value);
			}
		}

		public T MainThreadValue
		{
			get => _mainThreadValue;
			private set
			{
				if (_mainThreadValue?.Equals(value) == true)
				{
					return;
				}

				var oldValue = _mainThreadValue;
				_mainThreadValue = value;
				ChangedInMainThread.Raise();
				DidChangeValueInMainThread?.Invoke(oldValue, value);
			}
		}
	}
}
