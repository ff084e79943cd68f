/*
 * Declares a disposable switcher holding a current autochartist view model and a pending next one,
 * with events for when a switch starts, when it completes and when a candidate is discarded.
 */
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    public interface IAsyncInitializationSwitcher : IDisposable
    {
        IAutochartistViewModel CurrentValue { get; }
        IAutochartistViewModel NextValue { get; }

        Task SwitchTo(IAutochartistViewModel nextValue);

        event Action<IAutochartistViewModel> Discarded;
        event Action<IAutochartistViewModel> Switched;
        event Action<IAutochartistViewModel> SwitchStarted;
    }
}
