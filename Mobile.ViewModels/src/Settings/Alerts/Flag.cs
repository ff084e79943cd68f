/*
 * Non-reentrant guard: Set marks the flag and returns a disposable that clears it. Calling Set
 * again before that disposal throws InvalidOperationException.
 */
using System;
using Core.Tools.Disposables;

namespace Mobile.ViewModels.Settings.Alerts
{
    public class Flag
    {
        public bool IsSet { get; private set; }

        public IDisposable Set()
        {
            if (IsSet)
            {
                throw new InvalidOperationException("Already set");
            }

            IsSet = true;

            return new RelayDisposable(() => IsSet = false);
        }
    }
}
