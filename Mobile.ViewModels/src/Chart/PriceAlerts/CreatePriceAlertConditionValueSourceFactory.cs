/*
 * Creates condition value sources for price-alert creation, sharing one calculation service across
 * every source it builds.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    [Export(InstanceKind.Singleton, typeof(ICreatePriceAlertConditionValueSourceFactory))]
    public class CreatePriceAlertConditionValueSourceFactory: ICreatePriceAlertConditionValueSourceFactory
    {
        private readonly IPriceAlertConditionCalculationService _priceAlertConditionCalculationService;

        public CreatePriceAlertConditionValueSourceFactory(IPriceAlertConditionCalculationService priceAlertConditionCalculationService)
        {
            _priceAlertConditionCalculationService = priceAlertConditionCalculationService;
        }

        /// <summary>
        /// Each call gives a new source bound to one symbol, quote type and line. The caller owns
        /// it.
        /// </summary>
        public ICreatePriceAlertConditionValueSource Create(ISymbol symbol, QuoteType quoteType, IHorizontalLine horizontalLine)
        {
            return new CreatePriceAlertConditionValueSource(symbol, quoteType, horizontalLine, _priceAlertConditionCalculationService);
        }
    }
}
