/*
 * Converts the recently used indicators memento from a plain list of names into a list of entries,
 * each holding a name and a timestamp. The whole memento is replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31108
    {
        [UsedImplicitly]
        public static void AddTimestampToRecentlyUsedIndicators(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("RecentlyUsedIndicatorsMemento", out var recentlyUsedIndicatorsStorage))
            {
                return;
            }

            // Only a List<string> is converted. Any other stored shape, including an already
            // migrated memento, ends the step.
            if (!(recentlyUsedIndicatorsStorage["IndicatorNames"] is List<string> indicatorNames))
            {
                return;
            }

            long timeStamp = DateTime.UtcNow.Ticks;
            // The postfix decrement gives the first name the current UTC ticks and each later name
            // one tick less. For names A, B, C at ticks T, the timestamps are T, T-1, T-2, so the
            // list order reads newest first. ToList runs the Select once, which fixes the
            // timestamps.
            var indicatorParams = indicatorNames
                .Select(indicatorName => new DynamicVariantType
                {
                    {"Name", indicatorName},
                    {"Timestamp", timeStamp--}
                })
                .ToList();
            
            // The new memento holds only IndicatorParams, so IndicatorNames is dropped.
            storageCollection["RecentlyUsedIndicatorsMemento"] = new DynamicVariantType {
                { "IndicatorParams", indicatorParams }
            };
        }
    }
}
