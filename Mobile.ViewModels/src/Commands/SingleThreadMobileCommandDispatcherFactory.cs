/*
 * Factory that builds SingleThreadMobileCommandDispatcher objects. The default can-execute value
 * is accepted for the interface but ignored, because that dispatcher evaluates the predicate
 * directly on every query.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
    public class SingleThreadMobileCommandDispatcherFactory : IMobileCommandDispatcherFactory
    {
        public IMobileCommandDispatcher CreateAsyncCommandDispatcher(object command, Func<bool> canExecuteFunc,
            Func<Task> executeAsyncFunc, bool defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            return new SingleThreadMobileCommandDispatcher(command, canExecuteFunc, executeAsyncFunc);
        }

        public IMobileCommandDispatcher CreateCommandDispatcher(object command, Func<bool> canExecuteFunc,
            Action executeAction, bool defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            return new SingleThreadMobileCommandDispatcher(command, canExecuteFunc, executeAction);
        }
    }
}
