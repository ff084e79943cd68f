/*
 * Creates a drawing either from JSON plus an original drawing id, or as a prototype for a symbol
 * and a drawing type.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings
{
    public interface IDrawingFactory
    {
        IMainThreadDrawing Create(DrawingBaseJson drawingJson, string originalDrawingId);

        IMainThreadDrawing CreatePrototype(string symbolName, DrawingType drawingType);
    }
}
