using System;
using System.Collections.Generic;

namespace Core.Tools.Disposables
{
    /// <summary>
    /// Runs the actions given to WhenDisposed, in order, on the first Dispose.
    /// </summary>
    public class DisposableObject : IDisposable
    {
        private readonly List<Action> _onDispose = new List<Action>();
        private bool _isDisposed;

        public void WhenDisposed(Action action)
        {
            _onDispose.Add(action);
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;
            foreach (var action in _onDispose)
            {
                action();
            }
        }
    }
}
