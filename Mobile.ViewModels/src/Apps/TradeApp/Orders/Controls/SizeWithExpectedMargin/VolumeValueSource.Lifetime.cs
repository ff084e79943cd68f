/*
 * Both context events call the same Invalidate handler, so the text is recomputed on the next
 * read. Dispose detaches exactly those two handlers and holds no other cleanup, so the contexts
 * stop referencing this source after disposal.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    /// <summary>
    /// Construction and disposal: the text is rebuilt when the size or the symbol changes.
    /// </summary>
    public sealed partial class VolumeValueSource
    {
        public VolumeValueSource(ISizeContext sizeContext, IContext<ISymbol> symbolContext, IMoneyFormatter moneyFormatter)
        {
            _sizeContext = sizeContext;
            _symbolContext = symbolContext;
            _moneyFormatter = moneyFormatter;

            _sizeContext.ValueChanged += Invalidate;
            _symbolContext.ValueChanged += Invalidate;
        }

        public void Dispose()
        {
            _sizeContext.ValueChanged -= Invalidate;
            _symbolContext.ValueChanged -= Invalidate;
        }
    }
}
