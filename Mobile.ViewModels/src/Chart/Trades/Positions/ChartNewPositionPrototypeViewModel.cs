/*
 * Chart view model for a prototype of a new position. Like the existing-position prototype, it
 * builds its stop-loss and take-profit from prototype factories and passes them to
 * ChartTradeViewModelBase. It differs in taking IPositionPrototypeEntryPriceViewModelFactory, so
 * its entry-price line uses prototype details view models. Long tap is ignored and selection is
 * always true.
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
    [Export(InstanceKind.MultiplyInjectionForParentScope, Scopes.Chart, typeof(IChartNewPositionPrototypeViewModel))]
    public class ChartNewPositionPrototypeViewModel : ChartTradeViewModelBase<IPositionEntryPriceViewModel, IPosition, IPositionProtection>,
                                                      IChartNewPositionPrototypeViewModel
    {
        /// <summary>
        /// The prototype-specific entry-price factory is the only constructor difference from
        /// ChartExistingPositionPrototypeViewModel. The protections are created from
        /// positionPrototype in the base-call arguments, before the base constructor body runs.
        /// </summary>
        public ChartNewPositionPrototypeViewModel(INavigationService navigationService,
                                                  INewPositionPrototype positionPrototype,
                                                  IPanelContext panelContext,
                                                  IFactory<IPositionPrototype, IPositionPrototypeStopLoss> stopLossFactory,
                                                  IFactory<IPositionPrototype, IPositionPrototypeTakeProfit> takeProfitFactory,
                                                  IPositionPrototypeEntryPriceViewModelFactory positionEntryPriceViewModelFactory,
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
        /// No navigation on long tap, because there is no stored position to open for modification.
        /// </summary>
        public override void HandleLongTap()
        {
        }

        /// <summary>
        /// Always selected, so the base treats this prototype as the focused trade and its
        /// protections take the selected states.
        /// </summary>
        protected override bool CalculateIsSelected()
        {
            return true;
        }
    }
}
