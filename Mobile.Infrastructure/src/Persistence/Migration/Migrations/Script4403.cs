/*
 * A migration step that sets the ROI period in the saved copy filter settings to AllLife, written
 * as its int value.
 */
using Core.Mapper;
using JetBrains.Annotations;
using Mobile.Domain.Copy.Roi;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public static class Script4403
    {
        [UsedImplicitly]
        public static void UpdateDefaultRoiPeriodForCopyFilter(IStorageCollection storageCollection)
        {
            // Returns without creating the storage when no filter settings were saved.
            if (!storageCollection.TryGetStorage("StrategyProvidersFilterSettingsMemento", out var storage))
            {
                return;
            }

            // Replaces any chosen ROI period with AllLife whenever the filter settings
            // exist.
            storage["RoiPeriod"] = (int) StrategyRoiPeriod.AllLife;
        }
    }
}
