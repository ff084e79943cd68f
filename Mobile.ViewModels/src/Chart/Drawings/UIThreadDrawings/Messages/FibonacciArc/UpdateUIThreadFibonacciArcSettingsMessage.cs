/*
 * UI-side settings: a UIThreadDrawingLevel array plus opacity, colour, dash, width, lock and
 * magnet mode, with no ShowPrices flag.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciArc
{
    public sealed record UpdateUIThreadFibonacciArcSettingsMessage(string DrawingId, UIThreadDrawingLevel[] Levels, int OpacityPercent, Argb Argb, int LineDash, int LineWidth, bool IsLocked, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
