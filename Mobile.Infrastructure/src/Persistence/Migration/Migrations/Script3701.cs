/*
 * Sets the Targets flag in the stored chart Options mask and leaves the other flags as they were.
 */
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script3701
    {
        [UsedImplicitly]
        public static void UpdateTargetsOptionToBeOnByDefault(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceStorage))
            {
                return;
            }

            // With no stored Options the step does nothing, so a mask is never created with
            // Targets alone.
            var oldOptions = chartSettingsServiceStorage["Options"];
            if (oldOptions == null)
            {
                return;
            }
            
            // The OR is idempotent: a mask that already has Targets is written back unchanged.
            var options = (int)oldOptions | (int)Mobile.Domain.Chart.ChartOption.Targets;
            chartSettingsServiceStorage["Options"] = options;
        }
    }
}
