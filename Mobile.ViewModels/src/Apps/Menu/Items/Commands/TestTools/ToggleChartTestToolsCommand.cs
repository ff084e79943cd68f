/*
 * Test-tool command that flips the static ChartTestTools.AreEnabled flag and reports the new state
 * in a toast.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    [Export(InstanceKind.Shared, typeof(IToggleChartTestToolsCommand))]
    public class ToggleChartTestToolsCommand : MobileCommandBase, IToggleChartTestToolsCommand
    {
        #region Fields

        private readonly IToastService _toastService;

        #endregion

        #region Construction

        public ToggleChartTestToolsCommand(
            IToastService toastService)
            : base(true, false)
        {
            _toastService = toastService;
        }

        #endregion

        #region Base overrides

        protected override void ExecuteForMainThread()
        {
            // The flag is static, so the new value is shared process-wide rather than held by this
            // command. The status is read after the flip: true becomes false and the toast says
            // "Tools are Disabled".
            ChartTestTools.AreEnabled = !ChartTestTools.AreEnabled;
            var status = ChartTestTools.AreEnabled ? "Enabled" : "Disabled";
            _toastService.ShowSingleToastIfTestToolsEnabled($"Tools are {status}");
        }

        #endregion
    }
}
