/*
 * UI-side settings for this drawing: lock, angle display, infinite extension, colour, dash, width
 * and magnet mode, with no opacity.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Beam
{
    public sealed record UpdateUIThreadBeamSettingsMessage(string DrawingId, bool IsLocked, bool ShowAngle, bool ExtendToInfinity, Argb Argb, int LineDash, int LineWidth, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
