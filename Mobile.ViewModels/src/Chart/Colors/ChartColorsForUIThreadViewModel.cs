/*
 * Keeps the chart color configuration and its theme in step with the UI-thread theme, for a
 * view-model created anew on each request. The constructor subscribes to the theme provider's
 * change event and then reads the current theme once. Each later change fetches the configuration
 * for the new theme and raises one PropertyChanged that covers every property. Dispose must run on
 * the UI thread to detach from the theme provider.
 */
using System.ComponentModel;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.ViewModels.Chart.Colors
{
    [Export(InstanceKind.OnNewRequest, "Chart", typeof(IChartColorsForUIThreadViewModelDisposable))]
    public sealed class ChartColorsForUIThreadViewModel : MemoryTrackingObject, IChartColorsForUIThreadViewModelDisposable
    {
        readonly IColorConfigurationProvider _configurationProvider;
        readonly IThemeProvider _themeProvider;
        bool _isDisposed;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ChartColorsForUIThreadViewModel));

        public ChartColorsForUIThreadViewModel(IColorConfigurationProvider configurationProvider, IThemeProvider themeProvider)
        {
            _configurationProvider = configurationProvider;
            _themeProvider = themeProvider;

            // The subscription is made before the theme is read, so a change raised after this
            // point still reaches UpdateConfiguration.
            _themeProvider.UIThreadThemeChanged += UpdateConfiguration;

            var theme = _themeProvider.UIThreadTheme;

            Configuration = _configurationProvider.GetConfiguration(theme);
            Theme = theme;
        }

        [Exposed]
        public event PropertyChangedEventHandler PropertyChanged;

        [Exposed(ExposureMemberKind.Property)]
        public IChartColorConfiguration Configuration { get; private set; }

        public Theme Theme { get; private set; }

        void UpdateConfiguration()
        {
            ThreadAssert.IsUI();

            var theme = _themeProvider.UIThreadTheme;

            Configuration = _configurationProvider.GetConfiguration(theme);
            Theme = theme;
            // A null property name tells bindings that all properties changed, so both
            // Configuration and Theme are read again.
            PropertyChanged.Raise(this, new PropertyChangedEventArgs(null));
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            // A second call logs a developer error and returns without removing the handler again.
            if (_isDisposed)
            {
                _logger.DevError("This view-model can be disposed only from place where it is created");
                return;
            }

            _isDisposed = true;
            _themeProvider.UIThreadThemeChanged -= UpdateConfiguration;
        }
    }
}
