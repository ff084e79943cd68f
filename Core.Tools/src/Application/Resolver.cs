using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Threading;

namespace Core.Tools.Application
{
    /// <summary>
    /// Gives code that is not built by the container access to the main container once the
    /// application has set it with Initialize.
    /// </summary>
    public class Resolver : IComponentContextResolver
    {
        public static readonly Resolver Instance = new Resolver();

        private readonly TaskCompletionSource<object> _initializedCompletionSource =
            new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);

        private IComponentContext _componentContext;

        private Resolver()
        {
        }

        public Task InitializedTask => _initializedCompletionSource.Task;

        public void Initialize(IComponentContext componentContext)
        {
            if (_componentContext != null)
            {
                throw new InvalidOperationException("Resolver was already initialized");
            }

            _componentContext = componentContext;
            _initializedCompletionSource.SetResult(null);
        }

        /// <summary>
        /// Throws InvalidOperationException before Initialize.
        /// </summary>
        public T Resolve<T>()
        {
            if (_componentContext == null)
            {
                throw new InvalidOperationException("Resolver is not initialized");
            }

            return _componentContext.Resolve<T>();
        }

        /// <summary>
        /// Queues the action to the main thread once Initialize has run (at once if it has).
        /// </summary>
        public void ExecuteInMainThreadWhenInitialized(Action action, IPublicCancellationToken cancellationToken)
        {
            InitializedTask.ContinueWith(
                _ => Resolve<IMainThreadDispatcher>().ExecuteAsync(action, DispatcherPriority.Middle, cancellationToken),
                TaskContinuationOptions.OnlyOnRanToCompletion);
        }
    }
}
