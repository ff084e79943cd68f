/*
 * Declares one creation method per details card, each built from the same IPosition: unrealized
 * P&L, protections, info, additional info and profit. CreateUnrealizedCommissionsCard is the
 * method that returns the unrealized P&L card.
 */
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public interface IPositionDetailsCardsViewModelFactory
    {
        IPositionDetailsUnrealizedPnLCardViewModel CreateUnrealizedCommissionsCard(IPosition position);
        IPositionDetailsProtectionsCardViewModel CreateProtectionsCard(IPosition position);
        IPositionDetailsInfoCardViewModel CreateInfoCard(IPosition position);
        IPositionDetailsAdditionalInfoCardViewModel CreateAdditionalInfoCard(IPosition position);
        IPositionDetailsProfitCardViewModel CreateProfitCard(IPosition position);
    }
}
