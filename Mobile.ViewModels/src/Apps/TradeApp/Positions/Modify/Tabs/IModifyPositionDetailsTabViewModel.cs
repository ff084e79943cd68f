/*
 * Declares the details tab of the modify-position screen, a tab with active state. It exposes the
 * info, protections, profit, unrealized P&L and additional-info cards, plus an asynchronous,
 * cancellable InitializeAsync.
 */
using Mobile.Domain.Async;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Validation;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionDetailsTabViewModel : IModifyPositionTabViewModel, ITabViewModelWithActiveState
    {
        IPositionDetailsInfoCardViewModel InfoCard { get; }
        IPositionDetailsProtectionsCardViewModel ProtectionsCard { get; }
        IPositionDetailsProfitCardViewModel ProfitCard { get; }
        IPositionDetailsUnrealizedPnLCardViewModel UnrealizedPnLCard { get; }
        IPositionDetailsAdditionalInfoCardViewModel AdditionalInfoCard { get; }

        /// <summary>
        /// Of the five cards, only the profit card declares its own InitializeAsync, and it takes
        /// the same token type.
        /// </summary>
        Task InitializeAsync(IPublicCancellationToken publicCancellationToken);
    }
}
