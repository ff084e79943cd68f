using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    public interface ICurrentGslDistanceValueSourceWrapperFactory
    {
        /// <summary>
        /// The current minimal guaranteed stop loss distance of whatever symbol the context holds;
        /// follows the context when the symbol is replaced.
        /// </summary>
        IValueSourcePerDependency<decimal?> Create(ISymbolContext symbolContext);
    }
}
