/*
 * Carries a main-thread selection change to the UI-thread drawing with that id.
 */
using Mobile.Domain.Drawings.Selection;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages
{
    public sealed record UpdateUiThreadDrawingSelectedShapeMessage(string DrawingId, SelectedShape SelectedShape);
}
