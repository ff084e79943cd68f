/*
 * Supplies the stakes flavour of predefined sizes. Candidates are the standard stake values,
 * checked against the symbol's stake constraints. Each becomes an item whose real Size is a stake
 * of that value.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Orders.Volume;
using Size = Mobile.Domain.Sizes.Size;

namespace Mobile.ViewModels.Controls.SizeControl.StakeControl
{
    public class PredefinedStakesFactoryStrategy : IPredefinedSizeFactoryStrategy
    {
        public ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.StakeConstraints;
        }

        public IEnumerable<SizeControlItem> GetItems(ISymbol symbolModel)
        {
            // Lazy Select; PredefinedSizesFactory enumerates it once while filtering.
            return PredefinedSizeValues.GetStandardStakes().Select(value => Create(value, symbolModel));
        }

        public SizeControlItem Create(decimal displayValue, ISymbol symbolModel)
        {
            var realSize = Size.FromStake(displayValue);
            
            return new SizeControlItem(displayValue, realSize, false);
        }
    }
}
