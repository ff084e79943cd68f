/*
 * Test-tool command that produces an unobserved task exception and then forces a garbage
 * collection so the runtime can report it.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Tasks;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Exceptions;
using Mobile.ViewModels.TestTools.GC;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    [Export(InstanceKind.Shared, typeof(IThrowAndHandleUnobservedTaskExceptionCommand))]
    public class ThrowAndHandleUnobservedTaskExceptionCommand : MobileCommandBase, IThrowAndHandleUnobservedTaskExceptionCommand
    {
        #region Fields

        private readonly ICollectGarbageTestToolService _collectGarbageTestToolService;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        #endregion

        #region Construction

        public ThrowAndHandleUnobservedTaskExceptionCommand(
            ICollectGarbageTestToolService collectGarbageTestToolService,
            ITaskSchedulersProvider taskSchedulersProvider)
            : base(true, false)
        {
            _collectGarbageTestToolService = collectGarbageTestToolService;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        #endregion

        #region Base overrides

        protected override void ExecuteForMainThread()
        {
            // StartNew runs ThrowUnobservedTaskException, which faults the task. The continuation
            // runs only on fault (OnlyOnFaulted), on the main-thread scheduler, and never reads
            // t.Exception, so the fault stays unobserved. Collecting garbage then lets the faulted
            // task be finalized, which is when .NET raises TaskScheduler.UnobservedTaskException.
            Task.Factory.StartNew(ThrowUnobservedTaskException).ContinueWith(
                (t, o) => _collectGarbageTestToolService.CollectGarbageAsync(),
                default, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted,
                _taskSchedulersProvider.MainThread);
        }

        #endregion

        #region Private methods

        private void ThrowUnobservedTaskException()
        {
            // Runs inside the started task, so the exception is stored in that task instead of
            // being thrown to the command's caller.
            throw new UnobservedTaskExceptionToBeHandled();
        }

        #endregion
    }
}
