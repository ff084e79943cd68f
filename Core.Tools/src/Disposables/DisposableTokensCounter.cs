using System;

namespace Core.Tools.Disposables
{
    /// <summary>
    /// Counts tokens that are not disposed yet; LastTokenDisposed is raised when the count falls
    /// back to zero. Disposing a token twice counts once.
    /// </summary>
    public class DisposableTokensCounter
    {
        private readonly object _lock = new object();
        private int _count;

        public event Action LastTokenDisposed;

        public bool HasUndisposedTokens
        {
            get
            {
                lock (_lock)
                {
                    return _count > 0;
                }
            }
        }

        public IDisposable CreateToken()
        {
            lock (_lock)
            {
                _count++;
            }

            return new RelayDisposable(OnTokenDisposed);
        }

        private void OnTokenDisposed()
        {
            bool wasLast;
            lock (_lock)
            {
                _count--;
                wasLast = _count == 0;
            }

            if (wasLast)
            {
                LastTokenDisposed?.Invoke();
            }
        }
    }
}
