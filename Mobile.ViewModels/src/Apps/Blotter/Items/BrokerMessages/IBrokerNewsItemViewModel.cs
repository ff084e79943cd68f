/*
 * Blotter item view model for a plain broker news entry, with a title, image, summary and details
 * command.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    public interface IBrokerNewsItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        IImageViewModel ImageViewModel { get; }
        string Summary { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }
}
