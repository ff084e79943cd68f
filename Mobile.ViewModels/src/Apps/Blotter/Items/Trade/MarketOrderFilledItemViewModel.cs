/*
 * Card for a filled market order. The base fills the shared order texts under the
 * market-order-filled title. This class adds the fill message, side, position id and a position
 * action, and it disposes the action before the base.
 */
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// Card for a filled market order, with the action on the position it opened or changed.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IMarketOrderFilledItemViewModel))]
    public sealed class MarketOrderFilledItemViewModel : OrderItemViewModelBase, IMarketOrderFilledItemViewModel
    {
        public MarketOrderFilledItemViewModel(OrderBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IBlotterSizeFormatter blotterSizeFormatter, IAnalyticService analyticService, IPositionActionViewModelFactory positionActionViewModelFactory)
            : base(item, MobileStrings.MarketOrderFilled, blotterTimeValueSourceFactory, blotterSizeFormatter, analyticService)
        {
            // The execution price fills placeholder 0 of the localized fill message.
            MainMessageText = string.Format(MobileStrings.Trading_OrderFilledAt_0, item.ExecutionPrice);
            TradeSide = item.TradeSide;
            PositionId = item.PositionId;
            // The action receives the item together with its position id and account, so it can
            // tell whether the position belongs to the logged-in account.
            PositionActionViewModel = positionActionViewModelFactory.Create(item, item.PositionId, item.TraderAccount);
        }

        public override string MainMessageText { get; }
        public TradeSide TradeSide { get; }
        public long PositionId { get; }
        public IPositionActionViewModel PositionActionViewModel { get; }

        public override void Dispose()
        {
            PositionActionViewModel.Dispose();
            base.Dispose();
        }
    }
}
