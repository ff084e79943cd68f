/*
 * Picks one of two chart color configurations, light or dark, that are injected at construction,
 * based on the theme passed in.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Themes;

namespace Mobile.ViewModels.Chart.Colors
{
    [Export(InstanceKind.Stateless, "Chart", typeof(IColorConfigurationProvider))]
    public class ColorConfigurationProvider : IColorConfigurationProvider
    {
        readonly IChartDarkThemeConfiguration _darkConfiguration;
        readonly IChartLightThemeConfiguration _lightConfiguration;

        public ColorConfigurationProvider(
            IChartLightThemeConfiguration lightConfiguration,
            IChartDarkThemeConfiguration darkConfiguration)
        {
            _lightConfiguration = lightConfiguration;
            _darkConfiguration = darkConfiguration;
        }

        public IChartColorConfiguration GetConfiguration(Theme theme)
        {
            // Only Theme.Light gives the light configuration, and every other theme value gives
            // the dark one. The cast gives both branches the shared interface type.
            return theme != Theme.Light
                ? (IChartColorConfiguration)_darkConfiguration
                : _lightConfiguration;
        }
    }
}
