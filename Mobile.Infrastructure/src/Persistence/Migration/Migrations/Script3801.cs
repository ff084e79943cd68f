/*
 * Turns on both the Positions and the PendingOrders flags in the stored chart Options mask.
 */
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script3801
    {
        [UsedImplicitly]
        public static void UpdatePositionsAndOrdersOptionToBeOnByDefault(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceStorage))
            {
                return;
            }

            // When Options is missing, the settings are left untouched.
            var oldOptions = chartSettingsServiceStorage["Options"];
            if (oldOptions == null)
            {
                return;
            }
            
            // The two flags are combined first so one OR sets them together. If Positions was
            // already on, only PendingOrders changes, and all other bits stay as stored.
            const int positionAndPendingOrderOption = (int)Mobile.Domain.Chart.ChartOption.Positions | (int)Mobile.Domain.Chart.ChartOption.PendingOrders;
            var options = (int)oldOptions | positionAndPendingOrderOption;
            chartSettingsServiceStorage["Options"] = options;
        }
    }
}
