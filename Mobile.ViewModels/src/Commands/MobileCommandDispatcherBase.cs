/*
 * Stores CanExecuteChanged handlers in a list and raises them with the owning command as sender.
 * Concrete dispatchers decide when to raise and how to execute.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// Keeps the CanExecuteChanged handlers; they are raised with the command as sender.
    /// </summary>
    public abstract class MobileCommandDispatcherBase : IMobileCommandDispatcher
    {
        private readonly object _command;
        /// <summary>
        /// A plain list, so the same handler added twice is invoked twice, and Remove drops only
        /// one occurrence.
        /// </summary>
        private readonly List<EventHandler> _canExecuteChangedHandlers = new List<EventHandler>();

        protected MobileCommandDispatcherBase(object command)
        {
            _command = command;
        }

        public event EventHandler CanExecuteChanged
        {
            add => _canExecuteChangedHandlers.Add(value);
            remove => _canExecuteChangedHandlers.Remove(value);
        }

        public abstract void RaiseCanExecuteChanged();
        public abstract bool CanExecute();
        public abstract void Execute();
        public abstract Task ExecuteAsync();

        protected void InvokeCanExecuteChangedHandlers()
        {
            // Iterates over a snapshot, so a handler that subscribes or unsubscribes during the
            // raise does not break the loop.
            foreach (var handler in _canExecuteChangedHandlers.ToArray())
            {
                handler(_command, EventArgs.Empty);
            }
        }

        public virtual void Dispose()
        {
            // After Dispose no handler is raised, and later subscriptions start from an empty
            // list.
            _canExecuteChangedHandlers.Clear();
        }
    }
}
