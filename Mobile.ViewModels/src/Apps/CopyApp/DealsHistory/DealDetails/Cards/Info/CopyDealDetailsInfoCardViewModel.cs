/*
 * Fills the info card of a copy deal details page from an ICopyDeal at construction: deal id,
 * status, resulting position and channel. Fields of the shared info card contract that copy deals
 * do not carry are fixed to empty strings, false or the empty offset collection. These include the
 * requesting order, position impact, label, comment and the closing and closed-by deal lists.
 */
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Deals;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.DealDetails.Info;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Info;

public sealed class CopyDealDetailsInfoCardViewModel : ViewModel, IDealDetailsInfoCardViewModel
{
    public CopyDealDetailsInfoCardViewModel(ICopyDeal deal, IDealDetailsFieldsVisibilityProvider dealDetailsFieldsVisibilityProvider)
    {
        // DealID and ResultingPosition both go through localized format strings, with the id
        // filled into the first placeholder.
        DealID = string.Format(UniversalStrings.DID0, deal.DealId);
        // StatusString is the enum member name from ToString, not localized text.
        StatusString = deal.DealStatus.ToString();
        StatusValue = deal.DealStatus;
        ResultingPosition = string.Format(UniversalStrings.PID0, deal.PositionId);
        Channel = deal.Channel;
        IsChannelVisible = dealDetailsFieldsVisibilityProvider.IsChannelVisible;
    }

    public string DealID { get; }

    public string StatusString { get; }

    public DealStatus StatusValue { get; }

    public string RequestingOrder => string.Empty;

    public bool IsRequestingOrderVisible => false;

    public string ResultingPosition { get; }

    public string PositionImpact => string.Empty;

    public bool IsPositionImpactVisible => false;

    public string Channel { get; }

    public bool IsChannelVisible { get; }

    public string Label => string.Empty;

    public string Comment => string.Empty;

    public bool AreLabelAndCommentVisible => false;

    public IDealOffsetCollectionViewModel ClosedByDealsViewModel => DealOffsetCollectionViewModel.Empty;

    public IDealOffsetCollectionViewModel ClosingDealsViewModel => DealOffsetCollectionViewModel.Empty;

    public bool AreClosingDealsVisible => false;

    public bool AreClosedByDealsVisible => false;

    public void Dispose()
    {
        ClosedByDealsViewModel.Dispose();
        ClosingDealsViewModel.Dispose();
    }
}
