/*
 * Test-tool command that switches the performance monitor on or off by inverting
 * IPerformanceMonitorSettingsService.IsEnabled.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TestTools.PerformanceMonitor;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    [Export(InstanceKind.Shared, typeof(ITogglePerformanceMonitorCommand))]
    public class TogglePerformanceMonitorCommand : MobileCommandBase, ITogglePerformanceMonitorCommand
    {
        #region Fields

        private readonly IPerformanceMonitorSettingsService _performanceMonitorSettingsService;

        #endregion

        #region Construction

        public TogglePerformanceMonitorCommand(
            IPerformanceMonitorSettingsService performanceMonitorSettingsService)
            : base(true, false)
        {
            _performanceMonitorSettingsService = performanceMonitorSettingsService;
        }

        #endregion

        #region Base overrides

        protected override void ExecuteForMainThread()
        {
            // The state lives only in the settings service. Each execution inverts whatever value
            // it holds at that moment: true becomes false, and running again restores true.
            _performanceMonitorSettingsService.IsEnabled = !_performanceMonitorSettingsService.IsEnabled;
        }

        #endregion
    }
}
