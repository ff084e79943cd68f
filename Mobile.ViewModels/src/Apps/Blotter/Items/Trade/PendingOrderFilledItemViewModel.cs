/*
 * Card for a filled pending order. The base builds the shared order texts under the
 * pending-order-filled title. This class adds the fill message, the localized direction, the order
 * id and a position action, and it disposes that action before the base.
 */
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// Card for a filled pending order, with the action on the position it opened or changed.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IPendingOrderFilledItemViewModel))]
    public sealed class PendingOrderFilledItemViewModel : OrderItemViewModelBase, IPendingOrderFilledItemViewModel
    {
        public PendingOrderFilledItemViewModel(OrderBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IBlotterSizeFormatter blotterSizeFormatter, IAnalyticService analyticService, IPositionActionViewModelFactory positionActionViewModelFactory,
            ITradeSideLocalizationService tradeSideLocalizationService)
            : base(item, MobileStrings.PendingOrderFilled, blotterTimeValueSourceFactory, blotterSizeFormatter, analyticService)
        {
            // The execution price fills placeholder 0 of the same localized fill message the
            // market order card uses.
            MainMessageText = string.Format(MobileStrings.Trading_OrderFilledAt_0, item.ExecutionPrice);
            // The item carries no order type, so only the direction is shown.
            DirectionAndOrderTypeText = tradeSideLocalizationService.ToLocalizedString(item.TradeSide);
            OrderId = item.OrderId;
            // The action is keyed by position id and account, so whose order it was decides
            // between modifying the position and switching account.
            PositionActionViewModel = positionActionViewModelFactory.Create(item, item.PositionId, item.TraderAccount);
        }

        public override string MainMessageText { get; }
        public string DirectionAndOrderTypeText { get; }
        public long OrderId { get; }
        public IPositionActionViewModel PositionActionViewModel { get; }

        public override void Dispose()
        {
            PositionActionViewModel.Dispose();
            base.Dispose();
        }
    }
}
