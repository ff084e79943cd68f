/*
 * Abstract base for parameterless commands. It registers each instance with MemoryLeakHelper on
 * construction and releases that registration in Dispose, leaving the event, execute and
 * can-execute members to subclasses.
 */
using Core.Binding.Core;
using Core.Tools.Utils;
using Mobile.Domain.TestInstrumentation;
using System;

namespace Mobile.ViewModels.Commands
{
    public abstract class MobileNonParameterizedCommandBase : MemoryTrackingObject, IMobileCommand
    {
        protected MobileNonParameterizedCommandBase()
        {
            MemoryLeakHelper.CreateLeak(this);
        }

        /// <summary>
        /// Overrides must call this base so the registration made in the constructor is released.
        /// </summary>
        public virtual void Dispose()
        {
            MemoryLeakHelper.Dispose(this);
        }

        public abstract event EventHandler CanExecuteChanged;
        public abstract void Execute();
        public abstract bool CanExecute();
        public abstract void RaiseCanExecuteChanged();
    }
}
