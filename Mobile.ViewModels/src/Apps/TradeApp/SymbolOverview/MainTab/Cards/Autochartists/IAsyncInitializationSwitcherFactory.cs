/*
 * Factory whose single Create method returns a new IAsyncInitializationSwitcher.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    public interface IAsyncInitializationSwitcherFactory
    {
        IAsyncInitializationSwitcher Create();
    }
}
