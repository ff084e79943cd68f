/*
 * Returns the chart color configuration for whatever theme the UI thread has at the moment of each
 * read, with nothing cached. Changed passes handlers straight through to the theme provider's
 * UI-thread change event, so that provider holds them rather than this object.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.ViewModels.Chart.Colors
{
    [Export(InstanceKind.Stateless, typeof(IColorConfigurationForCurrentThemeUIThreadProvider))]
    public class ColorConfigurationForCurrentThemeUIThreadProvider : MemoryTrackingObject, IColorConfigurationForCurrentThemeUIThreadProvider
    {
        readonly IColorConfigurationProvider _colorConfigurationProvider;
        readonly IThemeProvider _themeProvider;

        public ColorConfigurationForCurrentThemeUIThreadProvider(IThemeProvider themeProvider, IColorConfigurationProvider colorConfigurationProvider)
        {
            ThreadAssert.IsUI();

            _colorConfigurationProvider = colorConfigurationProvider;
            _themeProvider = themeProvider;
        }

        public event Action Changed
        {
            add => _themeProvider.UIThreadThemeChanged += value;
            remove => _themeProvider.UIThreadThemeChanged -= value;
        }

        [Exposed]
        public IChartColorConfiguration Configuration
        {
            get
            {
                // Every read resolves the configuration again from the current theme and must
                // happen on the UI thread, as construction must.
                ThreadAssert.IsUI();

                return _colorConfigurationProvider.GetConfiguration(_themeProvider.UIThreadTheme);
            }
        }
    }
}
