/*
 * Record carrying every Fibonacci fan setting at once, with separate price and time level arrays.
 * Record equality compares those arrays by reference, not by content.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciFan
{
    public sealed record UpdateUIThreadFibonacciFanSettingsMessage(string DrawingId, UIThreadDrawingLevel[] PriceLevels, UIThreadDrawingLevel[] TimeLevels, int OpacityPercent, bool ShowPrices, Argb Argb, int LineDash, int LineWidth, bool IsLocked, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
