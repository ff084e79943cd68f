/*
 * Test-tool command that switches the memory monitor on or off by inverting
 * IMemoryMonitorSettingsService.IsEnabled.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TestTools.Memory;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    [Export(InstanceKind.Shared, typeof(IToggleMemoryMonitorCommand))]
    public class ToggleMemoryMonitorCommand : MobileCommandBase, IToggleMemoryMonitorCommand
    {
        #region Fields

        private readonly IMemoryMonitorSettingsService _memoryMonitorSettingsService;

        #endregion

        #region Construction

        public ToggleMemoryMonitorCommand(
            IMemoryMonitorSettingsService memoryMonitorSettingsService)
            : base(true, false)
        {
            _memoryMonitorSettingsService = memoryMonitorSettingsService;
        }

        #endregion

        #region Base overrides

        protected override void ExecuteForMainThread()
        {
            // Reads and then writes the service's value, so each run flips it: false becomes true
            // and a second run sets it back to false. The command keeps no copy of its own.
            _memoryMonitorSettingsService.IsEnabled = !_memoryMonitorSettingsService.IsEnabled;
        }

        #endregion
    }
}
