/*
 * Builds the JSON of a drawing from an existing drawing, either from its settings alone or from
 * its settings together with its points.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings
{
    public interface ICopyDrawingSettingsService
    {
        DrawingBaseJson CopySettings(IMainThreadDrawing originalMainThreadDrawing);

        DrawingBaseJson CopySettingsAndPoints(IMainThreadDrawing originalMainThreadDrawing);
    }
}
