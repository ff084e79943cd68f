/*
 * Record with a rectangle's opacity, colour, dash, width, lock and magnet settings, all replaced
 * together in one message.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Rectangle
{
    public sealed record UpdateUIThreadRectangleSettingsMessage(string DrawingId, int OpacityPercent, Argb Argb, int LineDash, int LineWidth, bool IsLocked, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
