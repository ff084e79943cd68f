/*
 * For a given symbol, supplies the size constraints, the predefined size items, and a single item
 * built from a display value.
 */
using Mobile.Domain.Symbols;
using System.Collections.Generic;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    public interface IPredefinedSizeFactoryStrategy
    {
        ISizeConstraints GetConstraints(ISymbol symbolModel);
        IEnumerable<SizeControlItem> GetItems(ISymbol symbolModel);
        SizeControlItem Create(decimal displayValue, ISymbol symbolModel);
    }
}
