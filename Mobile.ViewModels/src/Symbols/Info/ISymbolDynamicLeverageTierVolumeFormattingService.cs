/*
 * Turns dynamic leverage tiers into a sequence of formatted volume strings. The sequence may be
 * lazy, so a caller that needs it more than once should materialize it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolDynamicLeverageTierVolumeFormattingService
    {
        IEnumerable<string> GetFormattedVolumes(IEnumerable<DynamicLeverageTier> dynamicLeverageTiers);
    }
}
