/*
 * Shows the deal's filled volume as the closing volume, wrapped in a Size and formatted for the
 * deal's symbol by the copy size formatter.
 */
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Volume;

public sealed class CopyDealDetailsVolumeCardViewModel : ViewModel, ICopyDealDetailsVolumeCardViewModel
{
    public CopyDealDetailsVolumeCardViewModel(ICopyDeal deal, ICopySizeFormatter copySizeFormatter)
    {
        ClosingVolume = copySizeFormatter.Format(Size.FromVolume(deal.FilledVolume, 1), deal.Symbol);
    }

    public string ClosingVolume { get; }
}
