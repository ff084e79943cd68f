/*
 * Supplies a negative accent colour and a positive accent colour, kept apart from theme colours.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Chart.Services
{
    public interface IThemeIndependentColorsProvider
    {
        Argb NegativeAccent { get; }
        Argb PositiveAccent { get; }
    }
}
