/*
 * Copies an indicator's line styles into `IUIThreadLineStyles`. It copies once on construction and
 * again on every `StyleUpdated` until disposed.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.AlgoModel.Indicators
{
    public class SynchronizeIndicatorLineStylesUIThreadService : ISynchronizeIndicatorLineStylesUIThreadService
    {
        private readonly IUIThreadIndicatorSettings _indicatorSettings;
        private readonly IUIThreadLineStyles _uiThreadLineStyles;

        public SynchronizeIndicatorLineStylesUIThreadService(IUIThreadIndicatorSettings indicatorSettings,
                                                             IUIThreadLineStyles uiThreadLineStyles)
        {
            _indicatorSettings = indicatorSettings;
            _uiThreadLineStyles = uiThreadLineStyles;

            _indicatorSettings.StyleUpdated += Synchronize;
            // The first copy runs here, so the target matches the current styles without waiting
            // for a change.
            Synchronize();
        }

        private void Synchronize()
        {
            _uiThreadLineStyles.Update(_indicatorSettings.LineStyles);
        }

        public void Dispose()
        {
            // After this, style changes no longer reach the target.
            _indicatorSettings.StyleUpdated -= Synchronize;
        }
    }
}
