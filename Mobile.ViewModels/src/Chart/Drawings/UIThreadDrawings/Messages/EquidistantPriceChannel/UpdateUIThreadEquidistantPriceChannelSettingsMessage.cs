/*
 * UI-side settings: colour, dash, width, angle display, infinite extension, lock and magnet mode;
 * unlike the ellipse settings, there is no opacity.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.EquidistantPriceChannel
{
    public sealed record UpdateUIThreadEquidistantPriceChannelSettingsMessage(string DrawingId, Argb Argb, int LineDash, int LineWidth, bool ShowAngle, bool ExtendToInfinity, bool IsLocked, MagnetType MagnetType) : IUpdateUIThreadDrawingSettingsMessage;
}
