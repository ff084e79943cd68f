/*
 * Defines the stored quick trade state and its maps. The service memento holds the on/off flag and
 * the mode, while the stop-loss and take-profit mementos hold per-protection flags and pips. Only
 * the service memento is a root and storable memento; the other two implement
 * IProtectionViewModelMemento. Keys come from nameof, so renaming a property changes its stored
 * key.
 */
using Core.Mapper.Converters;
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Services.QuickTrade
{
    public class QuickTradeServiceMemento : IRootMemento, IStorableMemento
    {
        public bool IsQuickTradeEnabled { get; set; }

        public QuickTradeMode Mode { get; set; }
    }

    /// <summary>
    /// Unlike take profit, stop loss also carries an optional trigger method and a trailing flag.
    /// </summary>
    public class QuickTradeStopLossMemento : IProtectionViewModelMemento
    {
        public bool IsEnabled { get; set; }

        public decimal Pips { get; set; }

        /// <summary>
        /// Null stays distinct from every enum value because the map below uses
        /// NullableEnumToIntConverter.
        /// </summary>
        public OrderTriggerMethod? TriggerMethod { get; set; }

        public bool IsTrailingStopLoss { get; set; }
    }

    public class QuickTradeTakeProfitMemento : IProtectionViewModelMemento
    {
        public bool IsEnabled { get; set; }

        public decimal Pips { get; set; }
    }

    /// <summary>Quick trade on or off and its mode.</summary>
    public class QuickTradeServiceMementoMap : ClassMap<QuickTradeServiceMemento>
    {
        public QuickTradeServiceMementoMap()
        {
            Map(nameof(QuickTradeServiceMemento.IsQuickTradeEnabled), m => m.IsQuickTradeEnabled, (m, value) => m.IsQuickTradeEnabled = value);
            // The mode goes through MapIntEnum while the flag uses plain Map.
            MapIntEnum(nameof(QuickTradeServiceMemento.Mode), m => m.Mode, (m, value) => m.Mode = value);
        }
    }

    public class QuickTradeStopLossMementoMap : ClassMap<QuickTradeStopLossMemento>
    {
        public QuickTradeStopLossMementoMap()
        {
            Map(nameof(QuickTradeStopLossMemento.IsEnabled), m => m.IsEnabled, (m, value) => m.IsEnabled = value);
            Map(nameof(QuickTradeStopLossMemento.Pips), m => m.Pips, (m, value) => m.Pips = value);
            Map(nameof(QuickTradeStopLossMemento.TriggerMethod), m => m.TriggerMethod, (m, value) => m.TriggerMethod = value)
                .UseTypeConverter<NullableEnumToIntConverter<OrderTriggerMethod>>();
            Map(nameof(QuickTradeStopLossMemento.IsTrailingStopLoss), m => m.IsTrailingStopLoss, (m, value) => m.IsTrailingStopLoss = value);
        }
    }

    public class QuickTradeTakeProfitMementoMap : ClassMap<QuickTradeTakeProfitMemento>
    {
        public QuickTradeTakeProfitMementoMap()
        {
            Map(nameof(QuickTradeTakeProfitMemento.IsEnabled), m => m.IsEnabled, (m, value) => m.IsEnabled = value);
            Map(nameof(QuickTradeTakeProfitMemento.Pips), m => m.Pips, (m, value) => m.Pips = value);
        }
    }
}
