/*
 * Turns a symbol's dynamic leverage tiers into display rows. Tiers are sorted by volume, and the
 * whole sorted array goes to the volume formatting service, because each volume label depends on
 * its neighbouring tiers. Each leverage is formatted on its own. The two strings are paired in
 * order and handed to the row factory, so the result comes back in ascending volume order.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(ISymbolDynamicLeverageTierViewModelsFactory))]
    public class SymbolDynamicLeverageTierViewModelsFactory : ISymbolDynamicLeverageTierViewModelsFactory
    {
        readonly ISymbolDynamicLeverageTierLeverageFormattingService _leverageFormattingService;
        readonly ISymbolDynamicLeverageTierViewModelFactory _tierViewModelFactory;
        readonly ISymbolDynamicLeverageTierVolumeFormattingService _volumeFormattingService;

        public SymbolDynamicLeverageTierViewModelsFactory(
            ISymbolDynamicLeverageTierVolumeFormattingService volumeFormattingService,
            ISymbolDynamicLeverageTierLeverageFormattingService leverageFormattingService,
            ISymbolDynamicLeverageTierViewModelFactory tierViewModelFactory)
        {
            _volumeFormattingService = volumeFormattingService;
            _leverageFormattingService = leverageFormattingService;
            _tierViewModelFactory = tierViewModelFactory;
        }

        public ISymbolDynamicLeverageTierViewModel[] CreateTierViewModels(IEnumerable<DynamicLeverageTier> tiers)
        {
            // An empty input returns early, before the volume service runs; that service reads
            // index tiersCount - 2, which would be out of range for zero tiers.
            if (!tiers.Any())
                return new ISymbolDynamicLeverageTierViewModel[0];

            // Sorting has to happen before formatting, because the volume labels use the previous
            // tier's volume as the lower bound and the last tier's predecessor as the "greater
            // than" threshold.
            var orderedTiers = tiers.OrderBy(t => t.Volume)
                                    .ToArray();
            var formattedVolumes = _volumeFormattingService.GetFormattedVolumes(orderedTiers);
            // Zip stops at the shorter sequence; the volume service returns one label per tier, so
            // every tier gets a row.
            var viewModels = orderedTiers.Zip(formattedVolumes,
                                              (tier, formattedVolume) =>
                                                      new
                                                      {
                                                              FormattedVolume = formattedVolume,
                                                              FormattedLeverage =
                                                                      _leverageFormattingService.Format(tier.Leverage)
                                                      })
                                         .Select(pair =>
                                                         _tierViewModelFactory.Create(pair.FormattedVolume,
                                                                                      pair.FormattedLeverage))
                                         .ToArray();

            return viewModels;
        }
    }
}
