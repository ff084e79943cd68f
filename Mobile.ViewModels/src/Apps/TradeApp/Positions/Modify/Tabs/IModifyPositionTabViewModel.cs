/*
 * Empty contract grouping the tabs of the position modification screen.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionTabViewModel
    {
    }
}
