/*
 * Record with a triangle's opacity, colour, dash, width, lock and magnet settings, replaced
 * together.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Triangle
{
    public sealed record UpdateUIThreadTriangleSettingsMessage(string DrawingId, int OpacityPercent, Argb Argb, int LineDash, int LineWidth, bool IsLocked, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
