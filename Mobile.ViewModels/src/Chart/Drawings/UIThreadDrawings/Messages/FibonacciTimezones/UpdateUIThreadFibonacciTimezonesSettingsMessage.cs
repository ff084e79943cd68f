/*
 * Record with all Fibonacci timezones settings. Unlike the retracement settings it has no
 * ShowPrices flag, and its Levels array compares by reference.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciTimezones
{
    public sealed record UpdateUIThreadFibonacciTimezonesSettingsMessage(string DrawingId, UIThreadDrawingLevel[] Levels, int OpacityPercent, Argb Argb, int LineDash, int LineWidth, bool IsLocked, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
