/*
 * Builds the volume text source from size and symbol contexts.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    public interface IVolumeValueSourceFactory
    {
        IVolumeValueSource Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
}
