/*
 * Carries a UI-thread selection change, keyed by drawing id, back to the main-thread drawing.
 */
using Mobile.Domain.Drawings.Selection;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages;

public sealed record UpdateMainThreadDrawingSelectedShapeMessage(string DrawingId, SelectedShape SelectedShape);
