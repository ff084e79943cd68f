using Core.Mapper;
using JetBrains.Annotations;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public static class Script4403
    {
        [UsedImplicitly]
        public static void UpdateDefaultRoiPeriodForCopyFilter(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("StrategyProvidersFilterSettingsMemento", out var storage))
            {
                return;
            }

            // Replaces any chosen ROI period with LongPerformance whenever the filter settings
            // exist.
            storage["RoiPeriod"] = (int) DESC_Filters.LongPerformance;
        }
    }
}
