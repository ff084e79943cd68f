/*
 * Holds a value that any thread may read or write under a lock. An accepted Set raises the view
 * model's property-changed on the calling thread. It then hands the typed and untyped change
 * events to the main-thread dispatcher, which runs them at once or schedules them at data-bind
 * priority. Each accepted Set cancels the token of the previously scheduled event and issues a new
 * one, so a burst of writes can leave only the latest pending. Dispose cancels the pending event
 * and turns later Set calls into silent no-ops.
 */
using System;
using System.Threading;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.ChangesTracking;
using System.Runtime.CompilerServices;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public delegate void ThreadSafeFieldChangedCallback<in TValue>(TValue newValue);

    public class ThreadSafeField<TValue> : IThreadSafeField<TValue>
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IViewModel _viewModel;

        private readonly object _lock = new object();
        private CancellationTokenSource _mainThreadScheduleCancellationTokenSource;
        
        private TValue _value;
        private bool _disposed;

        public ThreadSafeField(IMainThreadDispatcher mainThreadDispatcher, IViewModel viewModel, TValue initialValue = default)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _viewModel = viewModel;
            _value = initialValue;
            _mainThreadScheduleCancellationTokenSource = new CancellationTokenSource();
        }

        [CanBeNull] public event ThreadSafeFieldChangedCallback<TValue> ValueChanged;
        [CanBeNull] public event Action Changed;

        public TValue Get()
        {
            lock (_lock)
            {
                return _value;
            }
        }

        public void Set(TValue newValue, string propertyName)
        {
            CancellationToken token;
            lock (_lock)
            {
                if (_disposed)
                {
                    return;
                }
                
                // object.Equals boxes value types and treats two nulls as equal, so setting null
                // over null is ignored.
                if (CheckEquality(_value, newValue))
                {
                    return;
                }

                _value = newValue;
                // The token is replaced inside the lock so that each stored value is paired with
                // its own token. A callback scheduled for an older value is cancelled as soon as a
                // newer value is accepted.
                token = RecreateToken();
            }

            _viewModel.RaisePropertyChanged(propertyName);
            _mainThreadDispatcher
                .TryExecuteSyncOrSchedule(() => { FireChangedEvents(newValue); },
                    DispatcherPriority.DataBind, token);
        }

        private CancellationToken RecreateToken()
        {
            _mainThreadScheduleCancellationTokenSource.CancelAndDispose();
            _mainThreadScheduleCancellationTokenSource = new CancellationTokenSource();
            return _mainThreadScheduleCancellationTokenSource.Token;
        }

        private void FireChangedEvents(TValue newValue)
        {
            ValueChanged?.Invoke(newValue);
            Changed?.Invoke();
        }

        private static bool CheckEquality(TValue oldValue, TValue newValue)
        {
            return Equals(oldValue, newValue);
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_disposed)
                    return;

                _disposed = true;
                _mainThreadScheduleCancellationTokenSource.CancelAndDispose();
            }
        }
    }
}
