/*
 * Record with a horizontal line's colour, dash, width, lock and magnet settings. It has no opacity
 * or level fields.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.HorizontalLine
{
    public sealed record UpdateUIThreadHorizontalLineSettingsMessage(string DrawingId, Argb Argb, int LineDash, int LineWidth, bool IsLocked, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
