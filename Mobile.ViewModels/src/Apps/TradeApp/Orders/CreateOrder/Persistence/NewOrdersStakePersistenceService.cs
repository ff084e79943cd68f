/*
 * Remembers a stake size per symbol name and size group in a persisted memento dictionary. It has
 * the same shape as the lot service but keeps its own memento, so stake and lot values never share
 * entries. Get only reads; Set writes or overwrites. The class map registers the dictionary so it
 * can be saved and loaded with the memento.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    [Export(InstanceKind.FactorySingleInstance, typeof(INewOrdersStakePersistenceService))]
    public class NewOrdersStakePersistenceService : INewOrdersStakePersistenceService
    {
        private readonly NewOrdersStakePersistenceServiceMemento _memento;

        public NewOrdersStakePersistenceService(NewOrdersStakePersistenceServiceMemento memento)
        {
            _memento = memento;
        }

        /// <summary>
        /// Gives null for a pair that has never been set, rather than zero or a default size.
        /// </summary>
        public decimal? Get(string symbolName, DefaultOrderSizeGroup group)
        {
            return _memento.SizesPerSymbolAndGroup.TryGetValue(GetKey(symbolName, group), out var value) ? value : (decimal?)null;
        }

        public void Set(string symbolName, DefaultOrderSizeGroup group, decimal value)
        {
            // A second Set for the same symbol and group overwrites the first value.
            _memento.SizesPerSymbolAndGroup[GetKey(symbolName, group)] = value;
        }

        /// <summary>
        /// Builds keys such as "ABC|Stake" for symbol "ABC" and group Stake. Both methods depend on
        /// this one format.
        /// </summary>
        private static string GetKey(string symbolName, DefaultOrderSizeGroup group)
        {
            return symbolName + "|" + group;
        }
    }

    public class NewOrdersStakePersistenceServiceMemento : IRootMemento
    {
        public NewOrdersStakePersistenceServiceMemento()
        {
            // The dictionary is never null after construction, unless the setter later assigns
            // null.
            SizesPerSymbolAndGroup = new Dictionary<string, decimal>();
        }

        public Dictionary<string, decimal> SizesPerSymbolAndGroup { get; set; }
    }

    public class NewOrdersStakePersistenceServiceMementoMap : ClassMap<NewOrdersStakePersistenceServiceMemento>
    {
        public NewOrdersStakePersistenceServiceMementoMap()
        {
            MapAsDictionary(memento => memento.SizesPerSymbolAndGroup, (memento, value) => memento.SizesPerSymbolAndGroup = value);
        }
    }
}
