/*
 * Uses the same two-copy scheme as ThreadSafeContext, limited to reference types and without
 * old-and-new events. SetValue hands each write to its dispatcher through TryExecuteSyncOrSchedule
 * instead of plain queuing.
 */
using System;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Mobile.Domain.Context
{
	public sealed class ThreadSafeNullableContext<T> : IThreadSafeNullableContext<T>
		where T: class
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		private T _mainThreadValue;
		private T _uiThreadValue;

		public event Action ChangedInUiThread;
		public event Action ChangedInMainThread;
		
		public ThreadSafeNullableContext(T value, IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
		{
			_uiThreadValue = value;
			_mainThreadValue = value;
			_mainThreadDispatcher = mainThreadDispatcher;
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public void SetValue(T value)
		{
			// The UI copy is handed over first, then the main copy, with no cancellation.
			_uiThreadDispatcher.TryExecuteSyncOrSchedule(() => { UiThreadValue = value; }, PublicCancellationToken.None);
			_mainThreadDispatcher.TryExecuteSyncOrSchedule(() => { MainThreadValue = value; }, PublicCancellationToken.None);
		}

		public T UiThreadValue
		{
			get => _uiThreadValue;
			private set
			{
				// Null to null counts as unchanged, as does a stored value that Equals the new
				// one. Any other write replaces the copy and raises that thread's event.
				if ((_uiThreadValue is null && value is null) || _uiThreadValue?.Equals(value) == true)
				{
					return;
				}

				_uiThreadValue = value;
				ChangedInUiThread.Raise();
			}
		}

		public T MainThreadValue
		{
			get => _mainThreadValue;
			private set
			{
				if ((_mainThreadValue is null && value is null) || _mainThreadValue?.Equals(value) == true)
				{
					return;
				}

				_mainThreadValue = value;
				ChangedInMainThread.Raise();
			}
		}
	}
}
