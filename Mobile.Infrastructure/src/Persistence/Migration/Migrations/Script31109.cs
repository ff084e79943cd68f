using System.Collections.Generic;
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31109
    {
        [UsedImplicitly]
        public static void MigrateChartParametersToPerPellaroParameters(IStorageCollection storageCollection)
        {
            // Maps each global memento key to its per-Pellaro key. Adding a memento to this step
            // means adding a pair here.
            var parent = new Dictionary<string, string>
            {
                {"ChartSettingsServiceMemento", "ChartSettingsServicePerPellaroMemento"},
                {"MobileChartFramePeriodMemento", "MobileChartFramePeriodPerPellaroMemento"},
                {"RecentlyUsedIndicatorsMemento", "RecentlyUsedIndicatorsPerPellaroMemento"}
            };

            // Each pair is handed to PerPellaroMementoMigrator separately.
            foreach (var (oldParameterKey, newParameterKey) in parent)
            {
                PerPellaroMementoMigrator.MigrateOneMemento(storageCollection, oldParameterKey, newParameterKey);
            }
        }
    }
}
