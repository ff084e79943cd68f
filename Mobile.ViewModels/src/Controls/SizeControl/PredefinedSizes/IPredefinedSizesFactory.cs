/*
 * Produces the predefined size items offered for a symbol.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    public interface IPredefinedSizesFactory
    {
        System.Collections.Generic.IEnumerable<SizeControlItem> Create(ISymbol symbolModel);
    }
}
