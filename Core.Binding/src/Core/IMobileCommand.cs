using System;

namespace Core.Binding.Core
{
    /// <summary>
    /// A command without parameter: Execute runs its action, CanExecute tells whether it may run now,
    /// and CanExecuteChanged is raised by RaiseCanExecuteChanged when that answer may have changed.
    /// </summary>
    public interface IMobileCommand : IDisposable
    {
        event EventHandler CanExecuteChanged;

        void Execute();

        bool CanExecute();

        void RaiseCanExecuteChanged();
    }
}
