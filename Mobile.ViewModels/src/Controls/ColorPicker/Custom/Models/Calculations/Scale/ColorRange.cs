using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    /// <summary>
    /// One segment of the color scale, blended linearly from StartArgb to EndArgb.
    /// </summary>
    public class ColorRange
    {
        public ColorRange(Argb startArgb, Argb endArgb)
        {
            StartArgb = startArgb;
            EndArgb = endArgb;
        }

        public Argb StartArgb { get; }

        public Argb EndArgb { get; }
    }
}
