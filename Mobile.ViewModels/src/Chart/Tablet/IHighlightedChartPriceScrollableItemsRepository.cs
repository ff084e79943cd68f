/*
 * Repository of domain objects with ids that can be added and removed. SaveState returns a
 * disposable handle, so a caller can scope it with using.
 */
using System;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.Tablet
{
   public interface IHighlightedChartPriceScrollableItemsRepository
   {
      IRepositoryItems<IDomainObjectWithId> Items { get; }

      void Add(IDomainObjectWithId domainObjectWithId);
      void Remove(IDomainObjectWithId domainObjectWithId);
      IDisposable SaveState();
   }
}
