/*
 * Creates the JSON of a new drawing from a symbol name and a drawing type.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings
{
    public interface IDrawingJsonFactory
    {
        DrawingBaseJson Create(string symbolName, DrawingType drawingType);
    }
}
