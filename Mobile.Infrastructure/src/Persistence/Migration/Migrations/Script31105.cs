/*
 * Turns on the indicator-name flag in the stored chart Options bit mask.
 */
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31105
    {
        [UsedImplicitly]
        public static void TurnOnIndicatorTitles(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceStorage))
            {
                return;
            }

            // Charts without stored Options are left alone, so a mask holding only this flag is
            // never created.
            var oldOptions = chartSettingsServiceStorage["Options"];
            if (oldOptions == null)
            {
                return;
            }
            
            // The bitwise OR keeps every other flag as stored and makes the step idempotent: a
            // mask that already has ShowIndicatorNames is written back unchanged.
            chartSettingsServiceStorage["Options"] = (int)oldOptions | (int)Mobile.Domain.Chart.ChartOption.ShowIndicatorNames;
        }
    }
}
