/*
 * Factory registered in the container with one instance per container. It builds
 * MobileMainThreadCommandDispatcher objects that share the four thread services injected once
 * here. Each create method only forwards its arguments together with these services, so the two
 * variants differ only in which dispatcher constructor they reach.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.ViewModels.Instrumentation.Threading;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.SingleInstancePerContainer, typeof(IMobileCommandDispatcherFactory))]
    public class MobileMainThreadCommandDispatcherFactory : IMobileCommandDispatcherFactory
    {
        private readonly ICurrentThreadIdProvider _currentThreadIdProvider;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMainThreadIdProvider _mainThreadIdProvider;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public MobileMainThreadCommandDispatcherFactory(IUIThreadDispatcher uiThreadDispatcher,
            IMainThreadDispatcher mainThreadDispatcher,
            ICurrentThreadIdProvider currentThreadIdProvider,
            IMainThreadIdProvider mainThreadIdProvider)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _currentThreadIdProvider = currentThreadIdProvider;
            _mainThreadIdProvider = mainThreadIdProvider;
        }

        /// <summary>
        /// Reaches the Func&lt;Task&gt; constructor; the dispatcher then awaits executeAsyncFunc
        /// inside its posted main-thread work, and the returned task completes only when that await
        /// finishes.
        /// </summary>
        public IMobileCommandDispatcher CreateAsyncCommandDispatcher(object command, Func<bool> canExecuteFunc,
            Func<Task> executeAsyncFunc, bool defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            return new MobileMainThreadCommandDispatcher(command, canExecuteFunc, executeAsyncFunc,
                defaultCanExecuteValueBeforeCalculationInMainThread, _uiThreadDispatcher, _mainThreadDispatcher,
                _currentThreadIdProvider,
                _mainThreadIdProvider);
        }

        /// <summary>
        /// Reaches the Action constructor; the action runs synchronously inside the dispatcher's
        /// posted main-thread work, after the predicate is checked again there.
        /// </summary>
        public IMobileCommandDispatcher CreateCommandDispatcher(object command, Func<bool> canExecuteFunc,
            Action executeAction, bool defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            return new MobileMainThreadCommandDispatcher(command, canExecuteFunc, executeAction,
                defaultCanExecuteValueBeforeCalculationInMainThread, _uiThreadDispatcher, _mainThreadDispatcher,
                _currentThreadIdProvider,
                _mainThreadIdProvider);
        }
    }
}
