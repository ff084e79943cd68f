/*
 * Holds four dictionaries from symbol name to volume for persistence, and the map registers each
 * one with the mapper as a dictionary. The constructor gives every dictionary an empty instance,
 * so a fresh memento holds no null before anything is stored. The public setters let loading
 * replace each dictionary whole.
 */
using System.Collections.Generic;
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Orders.Create.Persistence
{
    /// <summary>The last volume chosen per symbol name, kept apart for each place an order is created from.</summary>
    public class NewOrdersVolumePersistenceServiceMemento : IRootMemento
    {
        public NewOrdersVolumePersistenceServiceMemento()
        {
            AutochartistDefaultVolumesPerSymbol = new Dictionary<string, decimal>();
            TradingCentralDefaultVolumesPerSymbol = new Dictionary<string, decimal>();
            QuickTradePanelDefaultVolumesPerSymbol = new Dictionary<string, decimal>();
            CreateOrderDefaultVolumesPerSymbol = new Dictionary<string, decimal>();
        }

        /// <summary>
        /// Keys use the default ordinal comparer, so symbol names that differ only in case are
        /// separate entries.
        /// </summary>
        public Dictionary<string, decimal> AutochartistDefaultVolumesPerSymbol { get; set; }
        public Dictionary<string, decimal> TradingCentralDefaultVolumesPerSymbol { get; set; }
        public Dictionary<string, decimal> QuickTradePanelDefaultVolumesPerSymbol { get; set; }
        public Dictionary<string, decimal> CreateOrderDefaultVolumesPerSymbol { get; set; }
    }

    public class NewOrdersVolumePersistenceServiceMementoMap : ClassMap<NewOrdersVolumePersistenceServiceMemento>
    {
        public NewOrdersVolumePersistenceServiceMementoMap()
        {
            // Each getter and setter pair must name the same property, or the values saved from
            // one dictionary would be loaded into another.
            MapAsDictionary(memento => memento.AutochartistDefaultVolumesPerSymbol, (memento, value) => memento.AutochartistDefaultVolumesPerSymbol = value);
            MapAsDictionary(memento => memento.TradingCentralDefaultVolumesPerSymbol, (memento, value) => memento.TradingCentralDefaultVolumesPerSymbol = value);
            MapAsDictionary(memento => memento.QuickTradePanelDefaultVolumesPerSymbol, (memento, value) => memento.QuickTradePanelDefaultVolumesPerSymbol = value);
            MapAsDictionary(memento => memento.CreateOrderDefaultVolumesPerSymbol, (memento, value) => memento.CreateOrderDefaultVolumesPerSymbol = value);
        }
    }
}
