/*
 * Tracks the tablet full-screen chart's symbol and selected item, with one event for each.
 * Selecting and unselecting both take the symbol they apply to.
 */
using System;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Tablet
{
   public interface ITabletFullScreenChartContext
   {
      ISymbol Symbol { get; }
      IDomainObjectWithId SelectedItem { get; }

      event Action SymbolChanged;
      event Action SelectedItemChanged;

      void ChangeSymbol(ISymbol symbol);
      void SelectItem(ISymbol symbol, IDomainObjectWithId domainObject);
      void UnselectItemsFor(ISymbol symbol);
   }
}
