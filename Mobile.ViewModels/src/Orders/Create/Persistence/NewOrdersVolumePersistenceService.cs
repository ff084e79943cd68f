/*
 * Stores default order volumes per symbol name for each default order size group, in dictionaries
 * held by an injected memento. Both methods map the group to one memento dictionary with the same
 * switch, so a new group has to be added to both; None and unknown values throw instead of picking
 * a dictionary. Reads fall back to the symbol's minimum volume when nothing is stored, and writes
 * add or overwrite an entry.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;

namespace Mobile.ViewModels.Orders.Create.Persistence
{
    [Export(InstanceKind.Singleton, typeof (INewOrdersPersistenceService), typeof (INewOrdersVolumePersistenceService))]
    public class NewOrdersVolumePersistenceService : INewOrdersVolumePersistenceService
    {
        private readonly NewOrdersVolumePersistenceServiceMemento _memento;

        public NewOrdersVolumePersistenceService(NewOrdersVolumePersistenceServiceMemento memento)
        {
            _memento = memento;
        }

        public bool TryGetDefaultValueFor(ISymbol symbol, DefaultOrderSizeGroup group, out decimal value)
        {
            decimal foundValue;
            Dictionary<string, decimal> source;
            switch (group)
            {
                case DefaultOrderSizeGroup.Autochartist:
                    source = _memento.AutochartistDefaultVolumesPerSymbol;
                    break;
                case DefaultOrderSizeGroup.TradingCentral:
                    source = _memento.TradingCentralDefaultVolumesPerSymbol;
                    break;
                case DefaultOrderSizeGroup.QuickTradePanel:
                    source = _memento.QuickTradePanelDefaultVolumesPerSymbol;
                    break;
                case DefaultOrderSizeGroup.CreateOrder:
                    source = _memento.CreateOrderDefaultVolumesPerSymbol;
                    break;
                case DefaultOrderSizeGroup.None:
                    throw new InvalidOperationException("Group None isn't supposed to be stored");
                default:
                    throw new ArgumentOutOfRangeException("group", group, null);
            }
            // Lookup is by symbol.Name, so symbols with the same name share a volume. Example:
            // nothing stored for a symbol whose minimum volume is 0.01 gives value 0.01 and false,
            // so the caller gets a usable volume either way.
            if (source.TryGetValue(symbol.Name, out foundValue))
            {
                value = foundValue;
                return true;
            }
            value = symbol.VolumeConstraints.Min;
            return false;
        }

        public void SetDefaultValue(ISymbol symbol, DefaultOrderSizeGroup group, decimal volume)
        {
            Dictionary<string, decimal> source;
            switch (group)
            {
                case DefaultOrderSizeGroup.Autochartist:
                    source = _memento.AutochartistDefaultVolumesPerSymbol;
                    break;
                case DefaultOrderSizeGroup.TradingCentral:
                    source = _memento.TradingCentralDefaultVolumesPerSymbol;
                    break;
                case DefaultOrderSizeGroup.QuickTradePanel:
                    source = _memento.QuickTradePanelDefaultVolumesPerSymbol;
                    break;
                case DefaultOrderSizeGroup.CreateOrder:
                    source = _memento.CreateOrderDefaultVolumesPerSymbol;
                    break;
                case DefaultOrderSizeGroup.None:
                    throw new InvalidOperationException("Group None isn't supposed to be stored");
                default:
                    throw new ArgumentOutOfRangeException("group", group, null);
            }
            // source is the memento's own dictionary, so the indexer writes straight into the
            // memento, adding the key or replacing the old volume; the volume is stored as given,
            // without checking the symbol's constraints.
            source[symbol.Name] = volume;
        }
    }
}
