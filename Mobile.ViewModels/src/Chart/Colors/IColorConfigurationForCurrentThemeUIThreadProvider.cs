/*
 * Gives the color configuration for the current theme and raises Changed when it is replaced.
 */
using System;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IColorConfigurationForCurrentThemeUIThreadProvider
    {
        IChartColorConfiguration Configuration { get; }

        event Action Changed;
    }
}
