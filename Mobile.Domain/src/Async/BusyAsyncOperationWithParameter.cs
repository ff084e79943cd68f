/*
 * Runs an async task function at most once at a time. A call made while a run is in progress
 * returns false at once. Otherwise the call runs the function and returns true after it finishes.
 * IsBusyChanged is raised only when the flag actually flips.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Extensions;
using JetBrains.Annotations;

namespace Mobile.Domain.Async
{
    [PublicAPI]
    public class BusyAsyncOperationWithParameter<TParameter> : IBusyAsyncOperationWithParameter<TParameter>
    {
        private readonly Func<TParameter, Task> _createTaskFunction;
        private bool _isBusy;

        public BusyAsyncOperationWithParameter(Func<TParameter, Task> createTaskFunction)
        {
            _createTaskFunction = createTaskFunction;
        }

        public bool IsBusy
        {
            get => _isBusy;
            private set
            {
                if (_isBusy == value)
                {
                    return;
                }

                _isBusy = value;

                IsBusyChanged.Raise();
            }
        }

        public async Task<bool> TryStartAsync(TParameter parameter)
        {
            // The check and the setting of IsBusy both happen before the first await. A second
            // call made while the first is awaiting therefore sees IsBusy true and returns false.
            if (IsBusy)
            {
                return false;
            }
            
            try
            {
                IsBusy = true;
                await _createTaskFunction(parameter);
            }
            finally
            {
                // Clears the flag even when the task function throws, whether synchronously or
                // from its task. The exception still propagates, so true is returned only after a
                // run without an exception.
                IsBusy = false;
            }

            return true;
        }

        public event Action IsBusyChanged;
    }
}
