/*
 * Process-wide holder of the component resolver. Initialize may set it only once and completes
 * InitializedTask, so other code can await it. CleanUp puts a new pending task in place and clears
 * the instance, so Initialize can run again.
 */
using System.Threading.Tasks;
using Core.Tools.Application;
using Core.Tools.Extensions;

namespace Mobile.Domain.Application
{
    public static class RootResolver
    {
        private static TaskCompletionSource<object> _initializedCompletionSource = new TaskCompletionSource<object>();
        
        private static IComponentContextResolver _instance;

        public static IComponentContextResolver Instance => _instance.NotNull();
        public static Task InitializedTask => _initializedCompletionSource.Task;

        public static void Initialize(IComponentContextResolver componentContextResolver)
        {
            if (_instance != null)
                throw new System.InvalidOperationException("Resolver was already set");
            
            _instance = componentContextResolver;

            _initializedCompletionSource.SetResult(null);
        }

        public static void CleanUp()
        {
            // Tasks read before CleanUp keep their old state; only later reads of InitializedTask
            // see the new pending task.
            _initializedCompletionSource = new TaskCompletionSource<object>();
            _instance = null;
        }
    }
}
