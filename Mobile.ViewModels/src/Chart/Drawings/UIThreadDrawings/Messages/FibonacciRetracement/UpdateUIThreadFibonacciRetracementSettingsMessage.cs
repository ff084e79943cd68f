/*
 * Record carrying all retracement settings in one value. Record equality compares the Levels array
 * by reference, so equal contents alone do not make equal messages.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciRetracement
{
    public sealed record UpdateUIThreadFibonacciRetracementSettingsMessage(string DrawingId, UIThreadDrawingLevel[] Levels, int OpacityPercent, bool ShowPrices, Argb Argb, int LineDash, int LineWidth, bool IsLocked, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
