/*
 * Carries indicator parameter changes from the UI thread to the main thread. On construction and
 * on every `ParameterValuesUpdated`, it first stores the values in the UI-thread
 * `IUIThreadParameterValues`, then queues `ModifyParameters` on the main-thread indicator through
 * the dispatcher. `Dispose` stops further synchronization.
 */
using System;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.AlgoModel.Indicators.Parameters;

namespace Mobile.AlgoModel.Indicators
{
    public class SynchronizeIndicatorParameterValuesUIThreadService : ISynchronizeIndicatorParameterValuesUIThreadService
    {
        private readonly IUIThreadIndicatorSettings _indicatorSettings;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMainThreadIndicatorInstance _mainThreadIndicatorInstance;
        private readonly IUIThreadParameterValues _uiThreadParameterValues;

        public SynchronizeIndicatorParameterValuesUIThreadService(IUIThreadIndicatorSettings indicatorSettings,
                                                                  IUIThreadParameterValues uiThreadParameterValues,
                                                                  IMainThreadIndicatorInstance mainThreadIndicatorInstance,
                                                                  IMainThreadDispatcher mainThreadDispatcher)
        {
            _indicatorSettings = indicatorSettings;
            _uiThreadParameterValues = uiThreadParameterValues;
            _mainThreadIndicatorInstance = mainThreadIndicatorInstance;
            _mainThreadDispatcher = mainThreadDispatcher;

            _indicatorSettings.ParameterValuesUpdated += Synchronize;
            Synchronize();
        }

        /// <summary>
        /// Declared `async void` so it matches the `Action` event it handles. The event raiser does
        /// not wait for the main-thread step to finish.
        /// </summary>
        private async void Synchronize()
        {
            _uiThreadParameterValues.Update(_indicatorSettings.ParameterValues);
            await _mainThreadDispatcher.ExecuteAsync(() =>
            {
                // Reads `ParameterValues` when the queued action runs, so if the settings change
                // again before then, the newer dictionary is sent.
                _mainThreadIndicatorInstance.ModifyParameters(_indicatorSettings.ParameterValues);
            });
        }

        public void Dispose()
        {
            // Only unsubscribes; an action already queued on the dispatcher still runs.
            _indicatorSettings.ParameterValuesUpdated -= Synchronize;
        }
    }
}
