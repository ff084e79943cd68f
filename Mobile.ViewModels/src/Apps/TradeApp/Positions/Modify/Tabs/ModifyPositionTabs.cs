/*
 * Identifies the four modify-position tabs; Tp_And_Sl is an alias equal to Protect, not a fifth
 * tab.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public enum ModifyPositionTabs
    {
        Modify,
        Protect,
        Details,
        Chart,
        Tp_And_Sl = Protect,
    }
}
