/*
 * Matches a drawing when its SymbolName equals the name the delegate returns at check time, so
 * null matches only null. Changed is never raised here, so callers refresh explicitly.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Chart.Drawings
{
    public class DrawingFilter : IRepositoryItemsFilter<IMainThreadDrawing>
    {
        private readonly Func<string> _getSymbolName;

        public DrawingFilter(Func<string> getSymbolName)
        {
            _getSymbolName = getSymbolName;
        }

        public bool MatchesTheFilter(IMainThreadDrawing drawing)
        {
            string symbolName = _getSymbolName();

            return drawing.SymbolName == symbolName;
        }

#pragma warning disable 67
        public event Action Changed;
#pragma warning restore 67
    }
}
