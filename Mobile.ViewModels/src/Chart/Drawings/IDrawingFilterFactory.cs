/*
 * Builds a filter over main-thread drawings; the symbol name is read through a delegate instead of
 * being passed as a fixed string.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Repositories.Collections.Filtering;
using System;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IDrawingFilterFactory {
        IRepositoryItemsFilter<IMainThreadDrawing> Create(Func<string> getSymbolName);
    }
}
