/*
 * UI-side settings record: colour, dash, width, opacity, lock and magnet mode, keyed by DrawingId,
 * in this positional order.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Ellipse
{
    public sealed record UpdateUIThreadEllipseSettingsMessage(string DrawingId, Argb Argb, int LineDash, int LineWidth, int OpacityPercent, bool IsLocked, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
