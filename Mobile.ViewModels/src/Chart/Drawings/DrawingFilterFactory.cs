/*
 * Registered once under the "Chart" name; each Create returns a new DrawingFilter bound to the
 * given symbol-name delegate.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Chart.Drawings
{
    [Export(InstanceKind.Single, "Chart", typeof(IDrawingFilterFactory))]
    public class DrawingFilterFactory : IDrawingFilterFactory
    {
        public IRepositoryItemsFilter<IMainThreadDrawing> Create(Func<string> getSymbolName)
        {
            return new DrawingFilter(getSymbolName);
        }
    }
}
