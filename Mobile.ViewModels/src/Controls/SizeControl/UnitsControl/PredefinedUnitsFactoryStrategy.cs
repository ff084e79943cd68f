/*
 * Supplies the units flavour of predefined sizes: the symbol's units constraints, and one item per
 * standard volume, each wrapping a Size built from that volume and the symbol's lot size.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Orders.Volume;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Controls.SizeControl.UnitsControl
{
  public class PredefinedUnitsFactoryStrategy : IPredefinedSizeFactoryStrategy
  {
    public ISizeConstraints GetConstraints(ISymbol symbolModel)
    {
      return symbolModel.UnitsConstraints;
    }

    public IEnumerable<SizeControlItem> GetItems(ISymbol symbolModel)
    {
      // Select is deferred, so the items are rebuilt on each enumeration.
      return PredefinedSizeValues.Standard.Volumes.Select(volume => Create(volume, symbolModel));
    }

    public SizeControlItem Create(decimal displayValue, ISymbol symbolModel)
    {
      var size = Size.FromVolume(displayValue, symbolModel.LotSize);
      return new SizeControlItem(displayValue, size);
    }
  }
}
