/*
 * Supplies the lots flavour of the predefined sizes. Candidate values come from the standard
 * volume list, converted to quantities for the symbol. Each value becomes an item whose real Size
 * is built from that quantity and the symbol's lot size.
 */
using System.Collections.Generic;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Orders.Volume;
using Size = Mobile.Domain.Sizes.Size;

namespace Mobile.ViewModels.Controls.SizeControl.LotsControl
{
    public class PredefinedLotsFactoryStrategy : IPredefinedSizeFactoryStrategy
    {
        public ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.LotsConstraints;
        }

        public IEnumerable<SizeControlItem> GetItems(ISymbol symbolModel)
        {
            var predefinedLots = PredefinedSizeValues.Standard.Volumes;
            foreach (var predefinedLotValue in predefinedLots)
            {
                var displayedValue = predefinedLotValue.ToQuantity(symbolModel);
                yield return Create(displayedValue, symbolModel);
            }
        }

        public SizeControlItem Create(decimal displayValue, ISymbol symbolModel)
        {
            var realSize = Size.FromQuantity(displayValue, symbolModel.LotSize);

            // New items start enabled; PredefinedSizesSource later sets IsDisabled from the margin
            // check.
            return new SizeControlItem(displayValue, realSize, false);
        }
    }
}
