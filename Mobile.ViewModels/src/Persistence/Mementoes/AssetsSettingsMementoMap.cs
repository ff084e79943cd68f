/*
 * Maps the per-asset-class trading mode settings for storage. The outer map handles the dictionary
 * keyed by asset class id, and the inner map stores each entry's trading mode through
 * EnumToIntConverter.
 */
using System.Collections.Generic;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    /// <summary>The trading mode chosen per asset class id in the settings' Assets tab.</summary>
    public class AssetsSettingsMementoMap : ClassMap<AssetsSettingsMemento>
    {
        public AssetsSettingsMementoMap()
        {
            // The key is the literal "AssetClasses", not nameof, so renaming the property leaves
            // the key unchanged. A null dictionary is replaced by an empty one.
            MapAsDictionary("AssetClasses", m => m.AssetClasses, (m, value) => m.AssetClasses = value ?? new Dictionary<long, TradingModeMemento>());
        }
    }

    public class TradingModeMementoMap : ClassMap<TradingModeMemento>
    {
        public TradingModeMementoMap()
        {
            Map("AssetClassTradingMode", m => m.AssetClassTradingMode, (m, value) => m.AssetClassTradingMode = value)
                .UseTypeConverter<EnumToIntConverter<AssetClassTradingMode>>();
        }
    }
}
