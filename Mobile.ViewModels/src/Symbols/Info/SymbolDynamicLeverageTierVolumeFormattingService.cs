/*
 * Builds volume range labels for tiers that are already sorted by volume, choosing between two
 * layouts based on a build configuration flag. Both layouts shorten volumes through
 * SizeFormatHelper and return one label per tier. Both give a single tier the localized Any label,
 * and both label the last tier as greater than the previous tier's volume, because the top tier
 * covers everything above that volume.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Symbols.Info
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(ISymbolDynamicLeverageTierVolumeFormattingService))]
    public sealed class SymbolDynamicLeverageTierVolumeFormattingService : ISymbolDynamicLeverageTierVolumeFormattingService
    {
        readonly IBuildConfiguration _buildConfiguration;

        public SymbolDynamicLeverageTierVolumeFormattingService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public IEnumerable<string> GetFormattedVolumes(IEnumerable<DynamicLeverageTier> dynamicLeverageTiers)
        {
            return _buildConfiguration.IsElronexBroker ? GetElronex(dynamicLeverageTiers) : GetRegular(dynamicLeverageTiers);
        }

        static IEnumerable<string> GetRegular(IEnumerable<DynamicLeverageTier> dynamicLeverageTiers)
        {
            var shortVolumes = dynamicLeverageTiers.Select(t => SizeFormatHelper.GetShortVolume(t.Volume))
                                                   .ToArray();
            var tiersCount = shortVolumes.Length;
            var formattedVolumes = new string[tiersCount];

            // The input needs at least one tier; with zero tiers the else branch would write to
            // index -1.
            if (tiersCount == 1)
            {
                formattedVolumes[0] = MobileStrings.Any;
            }
            else
            {
                // With shortened volumes 1M, 5M and 10M, the labels are "≤ 1M", "≤ 5M" and "> 5M";
                // the last tier's own volume is never shown.
                formattedVolumes[tiersCount - 1] = "> " + shortVolumes[tiersCount - 2];
                for (var idx = 0; idx < tiersCount - 1; idx++)
                    formattedVolumes[idx] = "≤ " + shortVolumes[idx];
            }

            return formattedVolumes;
        }

        static IEnumerable<string> GetElronex(IEnumerable<DynamicLeverageTier> dynamicLeverageTiers)
        {
            var shortVolumes = dynamicLeverageTiers.Select(t => SizeFormatHelper.GetShortVolume(t.Volume))
                                                   .ToArray();
            var tiersCount = shortVolumes.Length;
            var formattedVolumes = new string[tiersCount];
            // This check and its precondition are the same as in GetRegular: one tier gives Any,
            // and zero tiers would reach an index of -1.
            if (tiersCount == 1)
            {
                formattedVolumes[0] = MobileStrings.Any;
            }
            else
            {
                // The same volumes give "0 - 1M", "1M - 5M" and "> 5M"; each middle label runs
                // from the previous tier's volume to its own.
                formattedVolumes[0] = "0 - " + shortVolumes[0];

                for (var index = 1; index < tiersCount - 1; index++)
                    formattedVolumes[index] = shortVolumes[index - 1] + " - " + shortVolumes[index];

                formattedVolumes[tiersCount - 1] = "> " + shortVolumes[tiersCount - 2];
            }

            return formattedVolumes;
        }
    }
}
