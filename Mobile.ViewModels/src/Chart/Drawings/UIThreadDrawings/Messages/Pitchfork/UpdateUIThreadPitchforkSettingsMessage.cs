/*
 * Record with all pitchfork settings, including its PitchforkType and levels. Record equality
 * compares the Levels array by reference, not by content.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Pitchfork;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Pitchfork
{
    public sealed record UpdateUIThreadPitchforkSettingsMessage(string DrawingId, PitchforkType PitchforkType, UIThreadDrawingLevel[] Levels, int OpacityPercent, Argb Argb, int LineDash, int LineWidth, bool IsLocked, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
