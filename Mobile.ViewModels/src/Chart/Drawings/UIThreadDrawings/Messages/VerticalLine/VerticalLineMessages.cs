/*
 * Holds the four vertical-line messages. The line is placed by one nullable DateTime alone, so its
 * create message and both position updates carry no point. The settings message carries only
 * colour, dash, width, lock and magnet, with no opacity. Only the create and main-thread records
 * fix DrawingType to VerticalLine.
 */
using System;
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.VerticalLine
{
    public sealed record CreateVerticalLineMessage(string DrawingId, string OriginalDrawingId, DateTime? DateTime, bool IsPrototype) : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.VerticalLine;
    }

    public sealed record UpdateMainThreadVerticalLineMessage(string DrawingId, DateTime? DateTime) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.VerticalLine;
    }

    public sealed record UpdateUIThreadVerticalLinePointsMessage(string DrawingId, DateTime? DateTime) : IUpdateUIThreadDrawingPointsMessage;

    public sealed record UpdateUIThreadVerticalLineSettingsMessage(string DrawingId, Argb Argb, int LineDash, int LineWidth, bool IsLocked, MagnetType MagnetType)
        : IUpdateUIThreadDrawingSettingsMessage;
}
