/*
 * Base for commands that raise CanExecuteChanged synchronously on the calling thread. Each
 * subscriber is stored wrapped by WeakDelegateFactory in a list, and the event accessors are
 * sealed so subclasses cannot replace this storage.
 */
using Core.Tools.Weak;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Commands
{
    public abstract class UIThreadCommandBase : MobileNonParameterizedCommandBase
    {
        private readonly List<WeakDelegate> _canExecuteHandlers = new List<WeakDelegate>();

        public override sealed event EventHandler CanExecuteChanged
        {
            add => _canExecuteHandlers.Add(WeakDelegateFactory.Create(value));
            remove => _canExecuteHandlers.Remove(WeakDelegateFactory.Create(value));
        }

        public override void RaiseCanExecuteChanged()
        {
            // Handlers are called in subscription order through DynamicInvoke, with this command
            // as sender and EventArgs.Empty as arguments.
            foreach (var handler in _canExecuteHandlers)
            {
                handler.DynamicInvoke(this, EventArgs.Empty);
            }
        }
    }
}
