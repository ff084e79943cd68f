/*
 * Creates estimated distance value sources, supplying the injected order values factory and
 * passing the caller's contexts, protection price source and trigger method provider straight
 * through.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.ValueSources.Orders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    [Export(InstanceKind.PerDependency, typeof(IEstimatedDistanceValueSourceFactory))]
    public sealed class EstimatedDistanceValueSourceFactory : IEstimatedDistanceValueSourceFactory
    {
        private readonly IOrderValuesFactory _orderValuesFactory;

        public EstimatedDistanceValueSourceFactory(IOrderValuesFactory orderValuesFactory)
        {
            _orderValuesFactory = orderValuesFactory;
        }

        /// <summary>
        /// Every call returns a new instance that subscribes to the given sources, and the caller
        /// must Dispose it to detach those handlers.
        /// </summary>
        public IEstimatedDistanceValueSource Create(IContext<ISymbol> symbolContext,
            IContext<TradeSide> tradeSideContext,
            IValueSource<decimal?> protectionPriceValueSource,
            ISelectedTriggerMethodProvider selectedTriggerMethodProvider)
        {
            // The constructor expects a different argument order than this method's parameters.
            var estimatedDistanceValueSource = new EstimatedDistanceValueSource(protectionPriceValueSource,
                selectedTriggerMethodProvider,
                symbolContext,
                tradeSideContext,
                _orderValuesFactory);

            return estimatedDistanceValueSource;
        }
    }
}
