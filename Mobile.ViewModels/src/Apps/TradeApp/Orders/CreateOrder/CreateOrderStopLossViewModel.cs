/*
 * Adds nothing to its base beyond a constructor that forwards all seventeen dependencies and
 * exposes the editor as ICreateOrderStopLossViewModel. The base receives the arguments in a
 * different order from this parameter list: the digits info factory goes before the size context,
 * and the stop loss context goes after the guaranteed stop loss state factory. Any change to the
 * base constructor signature therefore has to be matched here by position and type. The class is
 * sealed, so this is the final shape of the editor.
 */
using Core.Container;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Stop loss editor of a new order. It starts from the defaults of the base editor; the
    /// validator and the entry price source are handed in by the ticket, so market and pending
    /// tickets check the stop loss against their own entry price.
    /// </summary>
    public sealed class CreateOrderStopLossViewModel : SymbolStopLossViewModel, ICreateOrderStopLossViewModel
    {
        /// <summary>
        /// Nothing is stored or subscribed here, so there is no disposal of its own; every
        /// subscription and all lifetime handling stay in the base.
        /// </summary>
        public CreateOrderStopLossViewModel(IContext<TradeSide> tradeSideContext,
            ISymbolStopLossViewModelValidator validator,
            IEntryPriceValueSource entryPriceValueSource,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IStopLossContext stopLossContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IProfitValuesFactory profitValuesFactory,
            IStopLossPipsDefaultValueService stopLossPipsDefaultValueService,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
            ISymbolContextStopLossStateValueSourceFactory symbolContextStopLossStateValueSourceFactory,
            IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
            IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(tradeSideContext,
                validator,
                entryPriceValueSource,
                symbolContext,
                digitsInfoValueSourceFactory,
                sizeContext,
                profitValuesFactory,
                stopLossPipsDefaultValueService,
                tradingAccountInfoRepository,
                estimatedPriceValueSourceFactory,
                symbolContextStopLossStateValueSourceFactory,
                guaranteedStopLossStateValueSourceFactory,
                stopLossContext,
                mobileIsGuaranteedStopLossAllowedValueSourceFactory,
                pickerNavigationCommandFactory,
                orderTriggerMethodViewModelsFactory,
                validationAdapterFactory)
        {
        }
    }
}
