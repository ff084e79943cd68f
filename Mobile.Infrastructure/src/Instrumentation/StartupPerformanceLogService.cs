/*
 * Builds a startup performance report once the system is ready, but only when test tools are
 * shown. Initialize either builds at once or waits for the ready monitor's Ready event. The build
 * runs on the background executor: it computes percentages, formats the full report, and extracts
 * sorted lists of critical, container, UI, bootstrapper, other-kind heavy and still-active
 * measures from StartupPerformanceService.Instance. The continuation logs the report, publishes
 * the lists through the properties and sets IsReady; until then the properties hold empty values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Configuration;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Instrumentation;
using Core.Tools.Tasks;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Instrumentation
{
    [Export(typeof(IStartupPerformanceLogService))]
    public class StartupPerformanceLogService : ReadyStatusProviderBase, IStartupPerformanceLogService
    {
        /// <summary>
        /// Heavy-event threshold of 20 ms; the comparison is inclusive, so a measure of exactly
        /// 0.020 s counts.
        /// </summary>
        private const double HeavyEventTimeInSeconds = 0.020;

        [NotNull] private static readonly ILogger _logger = LoggerFactory.GetClassLogger("StartupPerformanceLogService");

        /// <summary>
        /// Lazy, like the ready monitor, so these services are resolved only when a report is
        /// actually built; Dispose relies on this for the monitor.
        /// </summary>
        [NotNull] private readonly Lazy<IBackgroundTaskExecutor> _backgroundTaskExecutor;
        [NotNull] private readonly IPerformanceMeasuresFormattingService _performanceMeasuresFormattingService;
        [NotNull] private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        [NotNull] private readonly IStartupMeasuresPostProcessingService _startupMeasuresPostProcessingService;
        [NotNull] private readonly Lazy<ISystemReadyMonitor> _systemReadyMonitor;

        /// <summary>
        /// Lets Initialize run its body once; later calls return immediately even if the first call
        /// skipped the report.
        /// </summary>
        private bool _isInitialized;

        public StartupPerformanceLogService([NotNull] Lazy<ISystemReadyMonitor> systemReadyMonitor,
                                            [NotNull] Lazy<IBackgroundTaskExecutor> backgroundTaskExecutor,
                                            [NotNull] IShowDevelopmentFeatures showDevelopmentFeatures,
                                            [NotNull] IPerformanceMeasuresFormattingService performanceMeasuresFormattingService,
                                            [NotNull] IStartupMeasuresPostProcessingService startupMeasuresPostProcessingService)
            : base(ThreadKind.Any)
        {
            _systemReadyMonitor = systemReadyMonitor;
            _backgroundTaskExecutor = backgroundTaskExecutor;
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _performanceMeasuresFormattingService = performanceMeasuresFormattingService;
            _startupMeasuresPostProcessingService = startupMeasuresPostProcessingService;

            // Empty defaults keep the NotNull properties valid for readers before a report is
            // published, or permanently if none ever is.
            FullReport = string.Empty;
            CriticalEvents = Array.Empty<IPerformanceMeasure>();
            ContainerEvents = Array.Empty<IPerformanceMeasure>();
            UnfinishedMeasures = Array.Empty<IPerformanceMeasure>();
            BootstrapperEvents = Array.Empty<IPerformanceMeasure>();
            UIEvents = Array.Empty<IPerformanceMeasure>();
            Hotspots = Array.Empty<IPerformanceMeasure>();
        }

        [NotNull] public IReadOnlyList<IPerformanceMeasure> Hotspots { get; private set; }

        [NotNull] public IReadOnlyList<IPerformanceMeasure> UnfinishedMeasures { get; private set; }

        public TimeSpan TotalMeasuredTime { get; private set; }

        public void Initialize()
        {
            if (_isInitialized)
                return;

            _isInitialized = true;

            // Without test tools nothing is scheduled, and IsReady is never set by this class.
            if (!_showDevelopmentFeatures.ShowTestTools)
                return;

            // Checked first so that an already-ready system does not depend on a later Ready
            // event.
            if (_systemReadyMonitor.Value.IsReady)
            {
                CreateReport();
                return;
            }

            _systemReadyMonitor.Value.Ready += OnSystemReady;
        }

        [NotNull] public string FullReport { get; private set; }
        [NotNull] public IReadOnlyList<IPerformanceMeasure> CriticalEvents { get; private set; }
        [NotNull] public IReadOnlyList<IPerformanceMeasure> ContainerEvents { get; private set; }
        [NotNull] public IReadOnlyList<IPerformanceMeasure> BootstrapperEvents { get; private set; }
        [NotNull] public IReadOnlyList<IPerformanceMeasure> UIEvents { get; private set; }

        private void OnSystemReady()
        {
            // Unsubscribes before building, so the report is created at most once even if Ready is
            // raised again.
            _systemReadyMonitor.Value.Ready -= OnSystemReady;
            CreateReport();
        }

        private void CreateReport()
        {
            // The first delegate does all reading and formatting and returns a tuple; the second
            // receives that tuple and publishes it; the third receives an exception from the work.
            _backgroundTaskExecutor.Value.ScheduleTaskWithContinuation(() =>
                                                                       {
                                                                           var instance = StartupPerformanceService.Instance;
                                                                           var rootMeasures = instance.GetRootMeasures();
                                                                           var totalMeasureInSeconds = instance.TotalMeasuredTimeInSeconds;
                                                                           // TotalMeasuredTime is assigned here inside the work
                                                                           // delegate, earlier than the other properties, which
                                                                           // are assigned only in the continuation.
                                                                           TotalMeasuredTime = totalMeasureInSeconds.Seconds();

                                                                           // Runs before formatting, so every measure's
                                                                           // TotalTimePercentage is already filled in when the
                                                                           // report and lists are built.
                                                                           _startupMeasuresPostProcessingService.Process(rootMeasures, totalMeasureInSeconds);

                                                                           var fullReport = _performanceMeasuresFormattingService.BuildFullReportThreadSafe(
                                                                               PerformanceReportConfiguration.Default,
                                                                               totalMeasureInSeconds,
                                                                               rootMeasures);

                                                                           // Each list is flattened from the tree and sorted
                                                                           // longest first; the unfinished list keeps tree
                                                                           // order instead.
                                                                           var criticalEvents = FindCriticalEvents(rootMeasures)
                                                                                               .OrderByDescending(measure => measure.TotalElapsedSeconds)
                                                                                               .ToArray();

                                                                           // No kind is passed, so the default Container kind
                                                                           // applies; this list becomes ContainerEvents.
                                                                           var containerEvents = FindHeavyEvents(rootMeasures,
                                                                                                                 HeavyEventTimeInSeconds)
                                                                                                .OrderByDescending(measure => measure.TotalElapsedSeconds)
                                                                                                .ToArray();

                                                                           var uiEvents = FindHeavyEvents(rootMeasures,
                                                                                                          HeavyEventTimeInSeconds,
                                                                                                          PerformanceEventKind.UICreation)
                                                                                         .OrderByDescending(measure => measure.TotalElapsedSeconds)
                                                                                         .ToArray();

                                                                           var bootstrapperEvents =
                                                                               FindHeavyEvents(rootMeasures,
                                                                                               HeavyEventTimeInSeconds,
                                                                                               PerformanceEventKind.BootstrapperInitialization)
                                                                                  .OrderByDescending(measure => measure.TotalElapsedSeconds)
                                                                                  .ToArray();

                                                                           var hotspots = FindHeavyEvents(rootMeasures,
                                                                                                          HeavyEventTimeInSeconds,
                                                                                                          PerformanceEventKind.Other)
                                                                                         .OrderByDescending(measure => measure.TotalElapsedSeconds)
                                                                                         .ToArray();

                                                                           var unfinishedMeasures = FindUnfinishedMeasures(rootMeasures);

                                                                           return (fullReport, criticalEvents, containerEvents, unfinishedMeasures,
                                                                                   bootstrapperEvents, uiEvents, hotspots);
                                                                       },
                                                                       state =>
                                                                       {
                                                                           (string fullReport, var criticalEvents, var containerEvents, var unfinishedMeasures,
                                                                               var bootstrapperEvents, var uiEvents, var hotspots) = state;

                                                                           _logger.Info("Startup performance:");
                                                                           _logger.Info(fullReport);

                                                                           FullReport = fullReport;
                                                                           CriticalEvents = criticalEvents;
                                                                           ContainerEvents = containerEvents;
                                                                           UnfinishedMeasures = unfinishedMeasures;
                                                                           BootstrapperEvents = bootstrapperEvents;
                                                                           UIEvents = uiEvents;
                                                                           Hotspots = hotspots;

                                                                           // Set last, after every property is assigned, so
                                                                           // readiness implies the published lists are in
                                                                           // place.
                                                                           IsReady = true;
                                                                       },
                                                                       exception =>
                                                                       {
                                                                           // On failure the properties keep their previous
                                                                           // values and IsReady is not set.
                                                                           _logger.Info(exception);
                                                                           _logger.DevError("Exception while building performance report");
                                                                       });
        }

        /// <summary>
        /// Searches depth-first for measures of eventKind whose time reaches the threshold. A
        /// measure of that kind ends the search on its branch: its children are never examined,
        /// even when it is too light to be listed. With 0.020, a 0.025 s measure of the kind is
        /// added. A 0.015 s one is dropped together with any heavier nested measures of the same
        /// kind. Measures of other kinds are only descended into.
        /// </summary>
        [NotNull]
        private IReadOnlyList<IPerformanceMeasure> FindHeavyEvents(
            [NotNull] IEnumerable<IPerformanceMeasure> rootMeasures,
            double heavyEventTimeInSeconds,
            PerformanceEventKind eventKind = PerformanceEventKind.Container)
        {
            var result = new List<IPerformanceMeasure>();

            void AddHeavyContainerMeasures(IEnumerable<IPerformanceMeasure> measures)
            {
                foreach (var measure in measures)
                {
                    if (measure.Kind == eventKind)
                    {
                        if (measure.TotalElapsedSeconds >= heavyEventTimeInSeconds)
                            result.Add(measure);
                    }
                    else if (measure.InnerMeasures.Count > 0) AddHeavyContainerMeasures(measure.InnerMeasures);
                }
            }

            AddHeavyContainerMeasures(rootMeasures);
            return result;
        }

        /// <summary>
        /// Adds every active measure it reaches without searching its children, so only the
        /// outermost unfinished measure on each branch is listed.
        /// </summary>
        [NotNull]
        private IReadOnlyList<IPerformanceMeasure> FindUnfinishedMeasures([NotNull] IEnumerable<IPerformanceMeasure> rootMeasures)
        {
            var result = new List<IPerformanceMeasure>();

            void AddUnfinishedMeasures(IEnumerable<IPerformanceMeasure> measures)
            {
                foreach (var measure in measures)
                    if (measure.IsActive)
                    {
                        result.Add(measure);
                    }
                    else if (measure.InnerMeasures.Count > 0)
                    {
                        AddUnfinishedMeasures(measure.InnerMeasures);
                    }
            }

            AddUnfinishedMeasures(rootMeasures);
            return result;
        }

        /// <summary>
        /// Adds each measure whose own level is Critical, and descends only where the level
        /// including children is Critical, so non-critical subtrees are skipped. A critical measure
        /// and critical measures nested under it are all listed.
        /// </summary>
        [NotNull]
        private IReadOnlyList<IPerformanceMeasure> FindCriticalEvents([NotNull] IEnumerable<IPerformanceMeasure> rootMeasures)
        {
            var result = new List<IPerformanceMeasure>();

            void AddCriticalMeasures(IEnumerable<IPerformanceMeasure> measures)
            {
                foreach (var measure in measures)
                {
                    if (measure.OwnLevel == PerformanceEventLevel.Critical) result.Add(measure);

                    if (measure.LevelWithChildren == PerformanceEventLevel.Critical && measure.InnerMeasures.Count > 0)
                        AddCriticalMeasures(measure.InnerMeasures);
                }
            }

            AddCriticalMeasures(rootMeasures);
            return result;
        }

        public void Dispose()
        {
            // Unsubscribes only when the Lazy monitor already exists, so disposing never resolves
            // the monitor just to detach a handler.
            if (_systemReadyMonitor.IsValueCreated)
                _systemReadyMonitor.Value.Ready -= OnSystemReady;
        }
    }
}
