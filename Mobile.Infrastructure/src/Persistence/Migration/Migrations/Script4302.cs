/*
 * A migration step that forces the strategy list sorting in the saved copy filter settings to ROI,
 * stored as the enum's int value.
 */
using Core.Mapper;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4302
    {
        [UsedImplicitly]
        public static void MigrateStrategySorting(IStorageCollection storageCollection)
        {
            // Without saved filter settings there is nothing to change, and no storage is created.
            if (!storageCollection.TryGetStorage("StrategyProvidersFilterSettingsMemento", out var settingsStorage))
            {
                return;
            }

            // Overwrites any previous sorting choice with ROI whenever the filter settings exist.
            settingsStorage["SortingType"] = (int) StrategyProvidersSortingType.ByROI;
        }
    }
}
