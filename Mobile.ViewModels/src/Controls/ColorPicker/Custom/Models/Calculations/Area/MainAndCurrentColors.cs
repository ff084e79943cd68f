/*
 * Result of the forward color-area mapping: the main color taken from the scale and the current
 * color after blending with white and black.
 */
using Core.Tools;
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
    public class MainAndCurrentColors
    {
        public MainAndCurrentColors(Argb mainArgb, Argb currentArgb)
        {
            MainArgb = mainArgb;
            CurrentArgb = currentArgb;
        }

        public Argb MainArgb { get; }
        public Argb CurrentArgb { get; }
    }
}
