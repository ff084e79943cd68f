/*
 * Profiles how long the container takes to resolve a TradeAppViewModel and exposes the formatted
 * timing report to troubleshooting. When creation of that type starts on the main thread, a new
 * measurer starts, and each nested creation gets its own measure until TradeAppViewModel finishes.
 * At that point all open measures are closed and the report is stored in a static string that the
 * state provider reads. Events from other threads are ignored, and all of this state is static.
 */
using System;
using Core.Container;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.Infrastructure.Container.Troubleshooting
{
    public static class TradeAppViewModelResolveReport
    {
        /// <summary>
        /// Empty until the first profiled resolve completes; each later resolve overwrites it.
        /// </summary>
        public static string LastReport = "";
    }

    public static class TradeAppViewModelTroubleshootingService
    {
        private static readonly Type _profilingType = typeof(TradeAppViewModel);

        private static bool _isObserving;
        private static PerformanceMeasurer _performanceMeasurer;
        private static IPerformanceMeasure _rootMeasure;

        public static void Attach(IContainer container)
        {
            container.WillCreateInstance += OnWillCreateInstance;
            container.DidCreateInstance += OnDidCreateInstance;
        }

        private static void OnWillCreateInstance(Core.Container.EventArgs.WillCreateInstanceEventArgs args)
        {
            if (!MainThreadAssert.IsMainThread())
            {
                return;
            }

            // Each TradeAppViewModel creation starts a fresh measurer, dropping the previous one.
            bool startedProfiling = args.Type == _profilingType;
            if (startedProfiling)
            {
                _isObserving = true;
                _performanceMeasurer = new PerformanceMeasurer();
                _performanceMeasurer.Start();
            }

            if (_isObserving && _performanceMeasurer != null)
            {
                var measure = _performanceMeasurer.MeasureInternal(args.Type.Name);
                if (startedProfiling)
                {
                    _rootMeasure = measure;
                }
            }
        }

        private static void OnDidCreateInstance(Type type)
        {
            if (!MainThreadAssert.IsMainThread())
            {
                return;
            }

            // Nothing to close before the first profiled creation has started.
            if (_performanceMeasurer == null || _rootMeasure == null)
            {
                return;
            }

            // Closes the measure opened for this type; once profiling ends _isObserving is false,
            // so later creations are not measured.
            if (_isObserving)
            {
                _performanceMeasurer.StopCurrent();
            }

            if (type == _profilingType)
            {
                _isObserving = false;

                // Keeps calling StopCurrent until it returns false, closing any measures still
                // open, including the root one.
                while (_performanceMeasurer.StopCurrent())
                { }

                var config = new PerformanceReportConfiguration(0.05, 0.02, 0.01, 0.05);
                TradeAppViewModelResolveReport.LastReport = new PerformanceMeasuresFormattingService().BuildFullReportThreadSafe(config, _rootMeasure.TotalElapsedSeconds, _performanceMeasurer.GetRootMeasures());
            }
        }
    }

    public class TradeAppViewModelTroubleshootingState : IServiceState
    {
        public string Name { get; } = "TradeAppViewModel Resolve";
        public string Report { get; set; }
    }

    public class TradeAppViewModelTroubleshootingStateProvider : ITroubleshootingServiceStateProvider
    {
        public IServiceState GetState()
        {
            return new TradeAppViewModelTroubleshootingState { Report = TradeAppViewModelResolveReport.LastReport };
        }
    }

}
