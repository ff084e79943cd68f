/*
 * Blotter item view model for a news entry, with a title, image, summary and details command.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;

namespace Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews
{
    public interface IFxStreetNewsItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        IImageViewModel ImageViewModel { get; }
        string Summary { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }
}
