/*
 * Stands in as a tablet full-screen chart context that holds no symbol or selection: both getters
 * return null, and every method returns without acting.
 */
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Chart.Tablet;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    public class DummyTabletFullScreenChartContext : ITabletFullScreenChartContext
    {
        /// <summary>
        /// No code in this class raises either event, so subscribers are never notified.
        /// </summary>
        public event Action SymbolChanged;
        public ISymbol Symbol => null;

        public event Action SelectedItemChanged;
        public IDomainObjectWithId SelectedItem => null;

        public void ChangeSymbol(ISymbol symbol)
        {
        }

        public void SelectItem(ISymbol symbol, IDomainObjectWithId domainObject) 
        {
        }

        public void UnselectItemsFor(ISymbol symbol)
        {
        }
    }
}
