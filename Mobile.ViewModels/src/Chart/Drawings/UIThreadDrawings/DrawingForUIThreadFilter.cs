/*
 * Accepts a drawing only when its symbol name equals the one supplied by the function.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class DrawingForUIThreadFilter : IDrawingForUIThreadFilter
    {
        private readonly Func<string> _symbolName;

        public DrawingForUIThreadFilter(Func<string> symbolName)
        {
            _symbolName = symbolName;
        }

        public bool Matches(IMainThreadDrawing drawing)
        {
            // The function is called on every match, so a new symbol takes effect without
            // rebuilding the filter.
            return drawing.SymbolName == _symbolName();
        }
    }
}
