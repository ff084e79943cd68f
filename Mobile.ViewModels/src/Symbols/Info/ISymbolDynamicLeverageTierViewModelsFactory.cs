/*
 * Turns a sequence of DynamicLeverageTier values into an array of tier view models, so the result
 * is materialized rather than lazy.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolDynamicLeverageTierViewModelsFactory
    {
        ISymbolDynamicLeverageTierViewModel[] CreateTierViewModels(IEnumerable<DynamicLeverageTier> tiers);
    }
}
