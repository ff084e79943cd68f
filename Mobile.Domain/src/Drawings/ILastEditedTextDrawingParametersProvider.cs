/*
 * Gets and saves the last border, text and background colours and opacities, and the text size,
 * for text drawings. SaveParameters takes all seven values in one call.
 */
using Core.Tools.System;

namespace Mobile.Domain.Drawings
{
    public interface ILastEditedTextDrawingParametersProvider
    {
        Argb GetBorderArgb();

        int GetBorderOpacity();

        Argb GetTextArgb();

        Argb GetBackgroundArgb();

        int GetTextOpacity();

        int GetBackgroundOpacity();

        int GetTextSize();

        void SaveParameters(Argb borderArgb, int borderColorOpacity, Argb textDrawingTextArgb,
            int textDrawingTextColorOpacity, Argb textDrawingBackgroundArgb, int textDrawingBackgroundColorOpacity,
            int textDrawingTextSize);
    }
}
