/*
 * Holds the four text-drawing messages: create, the two position updates, and settings. A text box
 * is placed by one anchor point plus a width and height in dp, not by two corners, so each
 * position message carries all three values.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Text
{
    public sealed record CreateTextMessage(string DrawingId, string OriginalDrawingId, IPoint APoint, double WidthInDp, double HeightInDp, bool IsPrototype)
        : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.Text;
    }

    public sealed record UpdateMainThreadTextMessage(string DrawingId, IPoint APoint, double WidthInDp, double HeightInDp) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.Text;
    }

    public sealed record UpdateUIThreadTextPointsMessage(string DrawingId, IPoint APoint, double WidthInDp, double HeightInDp) : IUpdateUIThreadDrawingPointsMessage;

    /// <summary>
    /// Text, border and background each have their own colour and opacity percent. The text itself
    /// and its font style travel in the same message, so any settings change resends all of them.
    /// </summary>
    public sealed record UpdateUIThreadTextSettingsMessage(
        string DrawingId,
        string Text,
        int TextSize,
        bool IsBold,
        bool IsItalic,
        Argb TextArgb,
        int TextColorOpacityPercent,
        Argb BorderArgb,
        int BorderOpacityPercent,
        Argb BackgroundArgb,
        int BackgroundOpacityPercent,
        bool IsLocked,
        MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
