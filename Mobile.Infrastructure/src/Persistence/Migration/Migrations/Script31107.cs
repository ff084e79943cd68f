/*
 * Changes the SymbolStatus of every stored watch-list symbol from the DisabledFR state to the
 * Unknown state. All other statuses are left untouched.
 */
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using JsonEntities = Mobile.Infrastructure.Api.Contract.JsonEntities;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31107
    {
        [UsedImplicitly]
        public static void UpdateDisabledForFrSymbolStateToUnknownState(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("WatchListSymbolsRootMemento", out var watchListSymbolsRootStorage))
            {
                return;
            }

            var symbols = watchListSymbolsRootStorage.GetEnumerableProperty("Symbols");
            // A missing or empty Symbols list ends the step early.
            if (symbols.IsNullOrEmpty())
            {
                return;
            }

            foreach (var symbol in symbols)
            {
                object oldSymbolStatus = symbol["SymbolStatus"];
                // The null check guards the unboxing cast. Statuses are compared as ints because
                // the cast reads them as the enum's numeric value.
                if (oldSymbolStatus != null && (int)oldSymbolStatus == (int)JsonEntities.ESymbolState.DisabledFR)
                {
                    symbol["SymbolStatus"] = SymbolStateUnknown;
                }
            }
        }

        /// <summary>
        /// Kept as a const int so the replacement is stored in the same numeric form as the value
        /// it replaces.
        /// </summary>
        private const int SymbolStateUnknown = (int)JsonEntities.ESymbolState.Unknown;
    }
}
