/*
 * Reads and writes line style per DrawingType in a DrawingParametersCollectionMemento, so each
 * drawing type remembers its own color, width, dash and opacity. Every getter looks the type up
 * and falls back to a fixed default when no entry exists. SaveParameters overwrites all four
 * values of an entry at once, creating the entry if needed. The state lives in the injected
 * memento, not in this object.
 */
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.Domain.Chart;
using Mobile.Domain.Extensions;

namespace Mobile.Domain.Drawings
{
    [Export(InstanceKind.Transient, typeof(ILastEditedDrawingParametersProvider))]
    public class LastEditedDrawingParametersProvider : ILastEditedDrawingParametersProvider
    {
        private readonly DrawingParametersCollectionMemento _drawingParametersCollectionMemento;

        public LastEditedDrawingParametersProvider(
            DrawingParametersCollectionMemento drawingParametersCollectionMemento)
        {
            _drawingParametersCollectionMemento = drawingParametersCollectionMemento;
        }

        /// <summary>
        /// With no saved entry the dash is 0, width 1, color ChartConstants.DefaultDrawingArgb and
        /// opacity 0, as the getters below return.
        /// </summary>
        public int GetLineDash(DrawingType drawingType)
        {
            if (!_drawingParametersCollectionMemento.Parameters.TryGetValue(drawingType, out var memento))
            {
                return 0;
            }

            return memento.LineDash;
        }

        public int GetLineWidth(DrawingType drawingType)
        {
            if (!_drawingParametersCollectionMemento.Parameters.TryGetValue(drawingType, out var memento))
            {
                return 1;
            }

            return memento.LineWidth;
        }

        public Argb GetArgb(DrawingType drawingType)
        {
            if (!_drawingParametersCollectionMemento.Parameters.TryGetValue(drawingType, out var memento))
            {
                return ChartConstants.DefaultDrawingArgb;
            }

            // The color is kept as a color memento and converted back to Argb on each read.
            return memento.Color.ToArgb();
        }

        public int GetOpacity(DrawingType drawingType)
        {
            if (!_drawingParametersCollectionMemento.Parameters.TryGetValue(drawingType, out var memento))
            {
                return 0;
            }

            return  memento.Opacity;
        }

        public void SaveParameters(
            DrawingType drawingType,
            Argb argb,
            int lineWidth,
            int lineDash,
            int opacity = 0)
        {
            // An existing entry is reused and updated. The write-back at the end stores the result
            // in both cases, which is what adds a newly created memento to the dictionary.
            var memento = _drawingParametersCollectionMemento
                              .Parameters.ContainsKey(drawingType)
                              ? _drawingParametersCollectionMemento.Parameters[drawingType]
                              : new DrawingParametersMemento();

            memento.Color = argb.ToColorMemento();
            memento.LineDash = lineDash;
            memento.LineWidth = lineWidth;
            // Callers that omit opacity reset it to 0 rather than keeping the previously saved
            // value.
            memento.Opacity = opacity;

            _drawingParametersCollectionMemento.Parameters[drawingType] = memento;
        }
    }
}
