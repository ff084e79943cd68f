/*
 * Adds a "theme" property holding the ToAnalyticString label of the provider's MainThreadTheme.
 * The theme is read when an event is built, so a theme change shows up on later events.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Themes;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(IApplicationThemePropertyProvider))]
    public class MobileApplicationThemePropertyProvider : IApplicationThemePropertyProvider
    {
        private readonly IThemeProvider _themeProvider;

        public MobileApplicationThemePropertyProvider(IThemeProvider themeProvider)
        {
            _themeProvider = themeProvider;
        }

        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            var theme = _themeProvider.MainThreadTheme;
            internalAnalyticEvent.AddProperty("theme", theme.ToAnalyticString());
        }
    }
}
