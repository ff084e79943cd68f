using System;
using System.Threading;

namespace Core.Tools.Disposables
{
    /// <summary>
    /// Runs the given action on the first Dispose only.
    /// </summary>
    public class RelayDisposable : IDisposable
    {
        private Action _dispose;

        public RelayDisposable(Action dispose)
        {
            _dispose = dispose;
        }

        public void Dispose()
        {
            Interlocked.Exchange(ref _dispose, null)?.Invoke();
        }
    }
}
