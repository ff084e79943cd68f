using JetBrains.Annotations;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4501
    {
        [UsedImplicitly]
        public static void MigrateLastLoggedInUserInformationToPerPellaro(IStorageCollection storageCollection)
        {
            // Moves the last logged-in user memento to its per-Pellaro key through the shared
            // migrator.
            PerPellaroMementoMigrator.MigrateOneMemento(storageCollection,
                "LastLoggedInUserInformationMemento",
                "LastLoggedInUserInformationPerPellaroMemento");
        }
    }
}
