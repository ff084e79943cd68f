/*
 * Mapping for the persistence mapper that reads and writes each style property by its name; Color
 * is mapped as a reference to its nested ColorMemento, and the int values are mapped directly.
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings
{
    public class DrawingParametersMementoMap : ClassMap<DrawingParametersMemento>
    {
        public DrawingParametersMementoMap()
        {
            Map(nameof(DrawingParametersMemento.LineDash), m => m.LineDash, (m, value) => m.LineDash = value);
            Map(nameof(DrawingParametersMemento.LineWidth), m => m.LineWidth, (m, value) => m.LineWidth = value);
            MapAsReference(nameof(DrawingParametersMemento.Color), m => m.Color, (m, value) => m.Color = value);
            Map(nameof(DrawingParametersMemento.Opacity), m => m.Opacity, (m, value) => m.Opacity = value);
        }
    }
}
