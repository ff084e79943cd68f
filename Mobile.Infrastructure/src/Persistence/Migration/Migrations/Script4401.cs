/*
 * Sets the PriceAlerts flag in the Options of every per-Pellaro chart settings memento. This
 * covers both the DefaultItem and each entry of Items.
 */
using System.Collections.Generic;
using Core.Mapper;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4401
    {
        [UsedImplicitly]
        public static void TurnOnPriceAlerts(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServicePerPellaroMemento", out var chartSettingsMemento))
            {
                return;
            }

            // The default is handled before the Items check, so it still gets the flag when Items
            // is missing or of another type.
            if (chartSettingsMemento["DefaultItem"] is DynamicVariantType defaultSetting)
            {
                TurnOnPriceAlertsInOneItem(defaultSetting);            
            }
            if (!(chartSettingsMemento["Items"] is Dictionary<long, IObjectStorage> items))
            {
                return;
            }

            foreach (var (_, value) in items)
            {
                // Entries that are not DynamicVariantType are skipped.
                if (value is DynamicVariantType itemMemento)
                {
                    TurnOnPriceAlertsInOneItem(itemMemento);            
                }                
            }
        }

        /// <summary>
        /// ORs PriceAlerts into one memento's Options and keeps the other flags. A memento without
        /// Options is left unchanged.
        /// </summary>
        private static void TurnOnPriceAlertsInOneItem(DynamicVariantType storage)
        {
            object oldOptions = storage["Options"];
            if (oldOptions is null)
            {
                return;
            }
            storage["Options"] = (int)oldOptions | (int)Mobile.Domain.Chart.ChartOption.PriceAlerts;
        }
    }
}
