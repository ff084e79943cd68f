/*
 * Rewrites TimeFramesPerSymbol in AutochartistPersistenceServiceMemento. The symbol-to-TimeFrame
 * dictionary becomes a symbol-to-memento dictionary, with each time frame wrapped as an int
 * TimeFrame field.
 */
using System.Collections.Generic;
using Core.Mapper;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4301
    {
        [UsedImplicitly]
        public static void MigrateAutochartistPersistenceServiceMemento(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("AutochartistPersistenceServiceMemento", out var autochartistPersistenceStorage))
            {
                return;
            }

            // Only a Dictionary<string, TimeFrame> is converted. A missing value, or one already
            // in the new shape, ends the step, so a rerun changes nothing.
            if (!(autochartistPersistenceStorage["TimeFramesPerSymbol"] is Dictionary<string, Domain.TrendBars.TimeFrame> previousDictionary))
            {
                return;
            }
            
            // A new dictionary is built and swapped in whole, and each symbol keeps its key. A
            // symbol mapped to Minute becomes a memento whose TimeFrame is (int)TimeFrame.Minute.
            var newDictionary = new Dictionary<string, IObjectStorage>();
            foreach (var (symbol, timeFrame) in previousDictionary)
            {
                newDictionary.Add(symbol, new DynamicVariantType
                {
                    {"TimeFrame", (int)timeFrame}
                });
            }

            autochartistPersistenceStorage["TimeFramesPerSymbol"] = newDictionary;
        }
    }
}
