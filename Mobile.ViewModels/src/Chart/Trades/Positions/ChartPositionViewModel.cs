/*
 * Chart view model for a live position. It builds stop-loss and take-profit protections from the
 * position through the protection factory and passes them, with the entry-price factory, to
 * ChartTradeViewModelBase. A long tap opens the modify-position screen for the position.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Protection;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    [Export(InstanceKind.MultiplyInjectionForParentScope, Scopes.Chart, typeof(IChartPositionViewModel))]
    public class ChartPositionViewModel : ChartTradeViewModelBase<IPositionEntryPriceViewModel, IPosition, IPositionProtection>, IChartPositionViewModel
    {
        /// <summary>
        /// Unlike the prototype view models, the protections come from IPositionProtectionFactory
        /// and are bound to the real position. Both are created in the base-call arguments, before
        /// the base body runs.
        /// </summary>
        public ChartPositionViewModel(INavigationService navigationService,
                                      IPosition position,
                                      IPanelContext panelContext,
                                      IPositionProtectionFactory protectionFactory,
                                      IPositionEntryPriceViewModelFactory positionEntryPriceViewModelFactory,
                                      IChartPositionProtectionViewModelFactory chartPositionProtectionViewModelFactory,
                                      IFactory<IPosition, IPositionEntryPriceValidatableValueSource> positionEntryPriceValueSourceFactory) : base(navigationService,
            position,
            panelContext,
            positionEntryPriceViewModelFactory,
            protectionFactory.CreateStopLossProtection(position),
            protectionFactory.CreateTakeProfitProtection(position),
            chartPositionProtectionViewModelFactory,
            positionEntryPriceValueSourceFactory)
        {
        }

        /// <summary>
        /// Navigates by id and symbol name rather than passing the position object.
        /// IsOpenedFromFullScreenChart tells the modify screen it was opened from the chart.
        /// </summary>
        public override void HandleLongTap()
        {
            NavigationService.Push(typeof(ModifyPositionTabbedViewModel),
                new ModifyPositionTabbedViewModelParameters
                {
                    PositionId = Trade.Id,
                    SymbolName = Trade.SymbolName,
                    IsOpenedFromFullScreenChart = true
                });
        }
    }
}
