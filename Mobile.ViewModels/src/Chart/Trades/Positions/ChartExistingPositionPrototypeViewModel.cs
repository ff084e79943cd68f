/*
 * Chart view model for a prototype based on an existing position. It reuses
 * ChartTradeViewModelBase with the same entry-price factory that live positions use. Its stop-loss
 * and take-profit come from prototype factories rather than from the position protection factory.
 * A long tap does nothing, and the view model reports itself as always selected, so its
 * protections are shown in their selected states.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Protection;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Services.Navigation;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    [Export(InstanceKind.MultiplyInjectionForParentScope, Scopes.Chart, typeof(IChartExistingPositionPrototypeViewModel))]
    public class ChartExistingPositionPrototypeViewModel : ChartTradeViewModelBase<IPositionEntryPriceViewModel, IPosition, IPositionProtection>,
                                                           IChartExistingPositionPrototypeViewModel
    {
        /// <summary>
        /// The stop-loss and take-profit are created inside the base-call arguments, before the
        /// base constructor body runs. The base therefore receives protections bound to this
        /// prototype. The entry-price factory here is IPositionEntryPriceViewModelFactory, unlike
        /// the new-prototype view model, which takes the prototype variant. Details shown for the
        /// entry line therefore follow the live-position path.
        /// </summary>
        public ChartExistingPositionPrototypeViewModel(INavigationService navigationService,
                                                       IExistingPositionPrototype positionPrototype,
                                                       IPanelContext panelContext,
                                                       IFactory<IPositionPrototype, IPositionPrototypeStopLoss> stopLossFactory,
                                                       IFactory<IPositionPrototype, IPositionPrototypeTakeProfit> takeProfitFactory,
                                                       IPositionEntryPriceViewModelFactory positionEntryPriceViewModelFactory,
                                                       IChartPositionProtectionViewModelFactory chartPositionProtectionViewModelFactory,
                                                       IFactory<IPosition, IPositionEntryPriceValidatableValueSource> positionEntryPriceValueSourceFactory) : base(navigationService,
                                                                                                                                                                     positionPrototype,
                                                                                                                                                                     panelContext,
                                                                                                                                                                     positionEntryPriceViewModelFactory,
                                                                                                                                                                     stopLossFactory.Create(positionPrototype),
                                                                                                                                                                     takeProfitFactory.Create(positionPrototype),
                                                                                                                                                                     chartPositionProtectionViewModelFactory,
                                                                                                                                                                     positionEntryPriceValueSourceFactory)
        {
        }

        /// <summary>
        /// Empty override: unlike ChartPositionViewModel, no navigation to the modify screen
        /// happens, since a prototype has no modify target of its own.
        /// </summary>
        public override void HandleLongTap()
        {
        }

        /// <summary>
        /// Selection is not computed from chart state. It is fixed at true, so whatever the base
        /// derives from IsSelected, such as protection states, always takes the selected branch.
        /// </summary>
        protected override bool CalculateIsSelected()
        {
            return true;
        }
    }
}
