/*
 * Produces the action button command for adding a chart.
 */
using Mobile.ViewModels.Controls.ActionButton;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    public interface IAddChartActionButtonCommandFactory
    {
        IActionButtonCommand Create();
    }
}
