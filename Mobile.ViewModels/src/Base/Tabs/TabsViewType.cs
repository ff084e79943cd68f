/*
 * Names the two tab layouts the view models distinguish.
 */
namespace Mobile.ViewModels.Base.Tabs
{
    public enum TabsViewType
    {
        MainTabs,

        SymbolOverview,
    }
}
