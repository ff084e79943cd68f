/*
 * Maps a theme to its chart color configuration on request.
 */
using Mobile.Domain.Application.Themes;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IColorConfigurationProvider
    {
        IChartColorConfiguration GetConfiguration(Theme theme);
    }
}
