/*
 * Stores the tolerance-check setting as a root memento with one nullable flag, mapped under its
 * property name.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Services.QuickTrade
{
    /// <summary>Stored tolerance-check setting of ElronexQuickTradeCheckToleranceSettingsService.</summary>
    public class ElronexQuickTradeCheckToleranceSettingsServiceMemento : IRootMemento
    {
        /// <summary>
        /// Null is a third value beside true and false; the setter assigns whatever value the map
        /// hands it, null included.
        /// </summary>
        public bool? CheckTolerance { get; set; }
    }

    public class ElronexQuickTradeCheckToleranceSettingsServiceMementoMap : ClassMap<ElronexQuickTradeCheckToleranceSettingsServiceMemento>
    {
        public ElronexQuickTradeCheckToleranceSettingsServiceMementoMap()
        {
            Map(nameof(ElronexQuickTradeCheckToleranceSettingsServiceMemento.CheckTolerance), m => m.CheckTolerance, (m, value) => m.CheckTolerance = value);
        }
    }
}
