/*
 * Holds one symbol's history filter settings: period, sort field and sort direction as enums, plus
 * the custom range bounds as DateTime values named as UTC. All of them are mapped under keys taken
 * from the property names.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;
using System;
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class HistoryFilterSymbolSettingsMemento : IRootMemento, IStorableMemento
    {
        public HistoryFilterPeriod Period { get; set; }

        public HistoryFilterSortByOptions SortBy { get; set; }

        public HistoryFilterSortingType SortingType { get; set; }

        /// <summary>
        /// Both bounds are kept as given; this class enforces no order between FromDateUtc and
        /// ToDateUtc and converts neither value.
        /// </summary>
        public DateTime FromDateUtc { get; set; }

        public DateTime ToDateUtc { get; set; }
    }

    /// <summary>One symbol's history filter: period, sorting and the custom period's dates.</summary>
    public class HistoryFilterSymbolSettingsMementoMap : ClassMap<HistoryFilterSymbolSettingsMemento>
    {
        public HistoryFilterSymbolSettingsMementoMap()
        {
            // The three enums go through MapIntEnum while the two dates use plain Map. The nameof
            // keys change if a property is renamed.
            MapIntEnum(nameof(HistoryFilterSymbolSettingsMemento.Period), m => m.Period, (m, value) => m.Period = value);
            MapIntEnum(nameof(HistoryFilterSymbolSettingsMemento.SortBy), m => m.SortBy, (m, value) => m.SortBy = value);
            MapIntEnum(nameof(HistoryFilterSymbolSettingsMemento.SortingType), m => m.SortingType, (m, value) => m.SortingType = value);
            Map(nameof(HistoryFilterSymbolSettingsMemento.FromDateUtc), m => m.FromDateUtc, (m, value) => m.FromDateUtc = value);
            Map(nameof(HistoryFilterSymbolSettingsMemento.ToDateUtc), m => m.ToDateUtc, (m, value) => m.ToDateUtc = value);
        }
    }
}
