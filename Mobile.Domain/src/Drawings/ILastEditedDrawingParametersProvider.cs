/*
 * Gets and saves the last colour, line width, line dash and opacity, separately for each drawing
 * type.
 */
using Core.Tools.System;

namespace Mobile.Domain.Drawings
{
    public interface ILastEditedDrawingParametersProvider
    {
        int GetLineDash(DrawingType drawingType);

        int GetLineWidth(DrawingType drawingType);

        Argb GetArgb(DrawingType drawingType);

        int GetOpacity(DrawingType drawingType);

        /// <summary>
        /// Opacity is 0 when a caller leaves it out.
        /// </summary>
        void SaveParameters(DrawingType drawingType, Argb argb, int lineWidth, int lineDash, int opacity = 0);
    }
}
