/*
 * Blotter item view model for broker news with affected symbols: title, image, summary, a details
 * command, and a navigation command to the affected symbols.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    public interface IBrokerNewsAffectedSymbolsItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        IImageViewModel ImageViewModel { get; }
        string Summary { get; }
        IMobileCommand ShowDetailsCommand { get; }
        INavigationCommand ShowAffectedSymbolsCommand { get; }
    }
}
