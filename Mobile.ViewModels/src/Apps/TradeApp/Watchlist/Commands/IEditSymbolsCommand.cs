/*
 * Marker command type that lets the edit symbols command be injected by its own interface.
 */
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands
{
    public interface IEditSymbolsCommand : IMobileCommand
    {
    }
}
