/*
 * Test-tool menu command that asks the garbage-collection test service to run a collection when it
 * is executed.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TestTools.GC;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    [Export(InstanceKind.Shared, typeof(ICollectGarbageCommand))]
    public class CollectGarbageCommand : MobileCommandBase, ICollectGarbageCommand
    {
        #region Fields

        private readonly ICollectGarbageTestToolService _collectGarbageTestToolService;

        #endregion

        #region Construction

        public CollectGarbageCommand(
            ICollectGarbageTestToolService collectGarbageTestToolService)
            :base(true, false)
        {
            _collectGarbageTestToolService = collectGarbageTestToolService;
        }

        #endregion

        #region Base overrides

        /// <summary>
        /// async void: the override returns to its caller as soon as CollectGarbageAsync yields, so
        /// execution does not wait for the collection to finish.
        /// </summary>
        protected override async void ExecuteForMainThread()
        {
            await _collectGarbageTestToolService.CollectGarbageAsync();
        }

        #endregion
    }
}
