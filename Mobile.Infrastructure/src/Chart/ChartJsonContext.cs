/*
 * Wraps one chart's deserialized JSON (ChartJson) under a chart name and exposes typed reads and
 * writes of its general settings, panels and indicators. Property setters for symbol, period, plot
 * type and main-panel height write into the JSON only when the value differs, then persist through
 * the persistence service and raise a change event. Panel and indicator mutations edit the JSON
 * lists in place but neither save nor raise events, so callers follow them with SaveChart and/or
 * RaiseEvents. Frame-period context, indicator services and the drawing repository are built
 * lazily from factories on first access and disposed in Dispose if they were created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Drawings;
using Mobile.Infrastructure.Chart.Settings;
using Mobile.ViewModels.Chart.ChartDispatcher;
using ObjectExtensions = Core.Tools.Extensions.ObjectExtensions;

namespace Mobile.Infrastructure.Chart
{
    public class ChartJsonContext : IChartJsonContext, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ChartJsonContext");
        private readonly IFactory<IChartJsonContext, IChartFramePeriodContext> _chartFramePeriodContextFactory;
        private readonly IFactory<IChartMessageDispatcher> _chartMessageDispatcherFactory;
        private readonly IChartPlotTypeJsonConverter _chartPlotTypeJsonConverter;
        private readonly IChartsPersistenceService _chartsPersistenceService;
        private readonly IFramePeriodJsonConverter _framePeriodJsonConverter;
        private readonly IFactory<IChartJsonContext, IMainThreadDrawingRepository> _mainThreadDrawingRepositoryFactory;
        private readonly IFactory<IChartJsonContext, IChartMessageDispatcher, IMainThreadIndicatorService> _mainThreadIndicatorServiceFactory;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IFactory<IChartMessageDispatcher, IUIThreadIndicatorService> _uiThreadIndicatorServiceFactory;
        private IChartFramePeriodContext _chartFramePeriodContext;
        private IMainThreadDrawingRepository _mainThreadDrawingRepository;
        private IMainThreadIndicatorService _mainThreadIndicatorService;
        private IChartMessageDispatcher _messageDispatcher;
        private IUIThreadIndicatorService _uiThreadIndicatorService;

        /// <summary>
        /// Every dependency is stored before the logging below runs, and the logging reads
        /// MainChartPanel, so constructing a context for JSON with no panel flagged
        /// IsMainChartPanel makes First throw; the exception is logged and rethrown out of the
        /// constructor.
        /// </summary>
        public ChartJsonContext(string chartName,
            ChartJson chartJson,
            IChartMetadata metadata,
            IChartsPersistenceService chartsPersistenceService,
            IFramePeriodJsonConverter framePeriodJsonConverter,
            IChartPlotTypeJsonConverter chartPlotTypeJsonConverter,
            IFactory<IChartMessageDispatcher> chartMessageDispatcherFactory,
            IFactory<IChartJsonContext, IChartMessageDispatcher, IMainThreadIndicatorService>
                mainThreadIndicatorServiceFactory,
            IFactory<IChartMessageDispatcher, IUIThreadIndicatorService> uiThreadIndicatorServiceFactory,
            IFactory<IChartJsonContext, IMainThreadDrawingRepository> mainThreadDrawingRepositoryFactory,
            IUIThreadDispatcher uiThreadDispatcher,
            IFactory<IChartJsonContext, IChartFramePeriodContext> chartFramePeriodContextFactory)
        {
            Name = chartName;
            CurrentChart = chartJson;
            Metadata = metadata;
            _chartsPersistenceService = chartsPersistenceService;
            _framePeriodJsonConverter = framePeriodJsonConverter;
            _chartPlotTypeJsonConverter = chartPlotTypeJsonConverter;
            _chartMessageDispatcherFactory = chartMessageDispatcherFactory;
            _mainThreadIndicatorServiceFactory = mainThreadIndicatorServiceFactory;
            _uiThreadIndicatorServiceFactory = uiThreadIndicatorServiceFactory;
            _mainThreadDrawingRepositoryFactory = mainThreadDrawingRepositoryFactory;
            _uiThreadDispatcher = uiThreadDispatcher;
            _chartFramePeriodContextFactory = chartFramePeriodContextFactory;

            _logger.Info(
                $"Panels count: {CurrentChart.ChartPanels?.Count}, Indicators count: {CurrentChart.Indicators?.Count}");
            _logger.Info($"Main panel height:{MainChartPanel.Mobile.NotNull().Size.NotNull()}");
            _logger.Info($"Main panel is pinned:{MainChartPanel.Mobile.NotNull().IsPinned}");
        }

        /// <summary>
        /// Created once on first use and cached, so the main-thread and UI-thread indicator
        /// services below receive the same dispatcher instance.
        /// </summary>
        private IChartMessageDispatcher MessageDispatcher =>
            _messageDispatcher ?? (_messageDispatcher = _chartMessageDispatcherFactory.Create());

        private GeneralSettingsJson GeneralSettings => CurrentChart.GeneralSettings.NotNull();
        public string Name { get; }
        public ChartJson CurrentChart { get; }
        public IChartMetadata Metadata { get; }

        public string SymbolName
        {
            get => GeneralSettings.SymbolName.NotNull();
            set
            {
                if (GeneralSettings.SymbolName == value)
                    return;

                GeneralSettings.SymbolName = value;
                SaveChart();
                SymbolNameChanged.Raise();
            }
        }

        /// <summary>
        /// Equality is checked on the JSON form, so two ChartFramePeriod values that convert to the
        /// same JSON string are treated as unchanged and cause no save or PeriodChanged.
        /// </summary>
        public ChartFramePeriod Period
        {
            get => _framePeriodJsonConverter.FromJson(GeneralSettings.Period);
            set
            {
                var newPeriod = _framePeriodJsonConverter.ToJson(value);
                if (GeneralSettings.Period == newPeriod)
                    return;

                GeneralSettings.Period = newPeriod;
                SaveChart();
                PeriodChanged.Raise();
            }
        }

        /// <summary>
        /// Same pattern as Period: convert to JSON, compare, and only on a difference store, save
        /// and raise ChartPlotTypeUpdated.
        /// </summary>
        public ChartPlotType ChartPlotType
        {
            get => _chartPlotTypeJsonConverter.FromJson(GeneralSettings.ChartType);
            set
            {
                var newChartPlotType = _chartPlotTypeJsonConverter.ToJson(value);
                if (GeneralSettings.ChartType == newChartPlotType)
                    return;

                GeneralSettings.ChartType = newChartPlotType;
                SaveChart();
                ChartPlotTypeUpdated.Raise();
            }
        }

        public ChartOptionsJson ChartOptions => CurrentChart.ChartOptions.NotNull();
        public IEnumerable<ChartPanelJson> ChartPanels => CurrentChart.ChartPanels.NotNull();
        public IEnumerable<IndicatorJson> ChartIndicators => CurrentChart.Indicators.NotNull();

        /// <summary>
        /// Returns the first panel whose IsMainChartPanel is true; a null flag counts as not main.
        /// On any failure, including no match, it logs the panel count and each panel's flag and
        /// id, then rethrows the original exception.
        /// </summary>
        public ChartPanelJson MainChartPanel
        {
            get
            {
                try
                {
                    return CurrentChart.ChartPanels.NotNull().First(x => x.IsMainChartPanel == true);
                }
                catch (Exception)
                {
                    if (CurrentChart.ChartPanels == null)
                    {
                        _logger.Info("ChartPanels is null");
                    }
                    else
                    {
                        _logger.Info($"Chart has {CurrentChart.ChartPanels.Count} panels");
                        foreach (var chartPanelJson in CurrentChart.ChartPanels.NotNull())
                        {
                            _logger.Info(
                                $"Is main chart panel: {chartPanelJson.IsMainChartPanel}, panel id: {chartPanelJson.PanelId}");
                        }
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// MainChartPanel is read inside the filter, so it is looked up again for each indicator
        /// enumerated, and enumeration throws if no main panel exists.
        /// </summary>
        public IEnumerable<IndicatorJson> MainPanelChartIndicators =>
            CurrentChart.Indicators.NotNull().Where(x => x.Data.NotNull().PanelId == MainChartPanel.NotNull().PanelId);

        /// <summary>
        /// The factory receives this context; the instance is created on first access and reused
        /// until Dispose.
        /// </summary>
        public IChartFramePeriodContext ChartFramePeriodContext =>
            _chartFramePeriodContext ??
            (_chartFramePeriodContext = _chartFramePeriodContextFactory.Create(this));

        public IMainThreadIndicatorService MainThreadIndicatorService =>
            _mainThreadIndicatorService ??
            (_mainThreadIndicatorService = _mainThreadIndicatorServiceFactory.Create(this, MessageDispatcher));

        public IUIThreadIndicatorService UIThreadIndicatorService =>
            _uiThreadIndicatorService ??
            (_uiThreadIndicatorService = _uiThreadIndicatorServiceFactory.Create(MessageDispatcher));

        public IMainThreadDrawingRepository MainThreadDrawingRepository =>
            _mainThreadDrawingRepository ?? (_mainThreadDrawingRepository =
                _mainThreadDrawingRepositoryFactory.Create(this));

        /// <summary>
        /// Reads and writes the Size on the main panel's Mobile section. Unlike the other setters,
        /// the updated event is raised before the chart is saved.
        /// </summary>
        public decimal MainPanelHeightPercentage
        {
            get => MainChartPanel.Mobile.NotNull().Size.NotNull();
            set
            {
                if (MainChartPanel.Mobile.NotNull().Size.NotNull() == value)
                    return;

                MainChartPanel.Mobile.NotNull().Size = value;
                MainPanelHeightPercentageUpdated.Raise();
                SaveChart();

                _logger.Info($"MainPanelHeightPercentage changed to {value}");
            }
        }

        public event Action CurrentChartChanged;

        public event Action SymbolNameChanged;

        public event Action PeriodChanged;

        public event Action ChartPlotTypeUpdated;

        public event Action OptionsUpdated;

        public event Action IndicatorsUpdated;
        public event Action MainPanelHeightPercentageUpdated;

        /// <summary>
        /// The persistence call's result is passed to IgnoreResult and not awaited, so this returns
        /// before the save completes and a failed save is not reported here.
        /// </summary>
        public void SaveChart()
        {
            _chartsPersistenceService.SaveChart(Name, CurrentChart).IgnoreResult();
        }

        /// <summary>
        /// Fires every change event except SymbolNameChanged, in this order, so listeners can
        /// refresh everything after the chart content was replaced or edited in bulk.
        /// </summary>
        public void RaiseEvents()
        {
            CurrentChartChanged.Raise();
            PeriodChanged.Raise();
            ChartPlotTypeUpdated.Raise();
            OptionsUpdated.Raise();
            MainPanelHeightPercentageUpdated.Raise();
            IndicatorsUpdated.Raise();
        }

        public void RaiseOptionsUpdated()
        {
            OptionsUpdated.Raise();
        }

        /// <summary>
        /// Forwards as a single-element params array with no panels; like AddChartItems it neither
        /// saves nor raises IndicatorsUpdated.
        /// </summary>
        public void AddChartIndicator(IndicatorJson indicatorJson)
        {
            AddChartItems(null, indicatorJson);
        }

        /// <summary>
        /// Uses Data?. instead of NotNull, so an indicator with no Data is compared as a null
        /// PanelId rather than being rejected.
        /// </summary>
        public IEnumerable<IndicatorJson> GetPanelIndicators(ChartPanelJson panelJson)
        {
            return CurrentChart.Indicators.NotNull().Where(x => x.Data?.PanelId == panelJson.PanelId);
        }

        /// <summary>
        /// Appends panels first, then indicators, with no check for duplicate ids; either argument
        /// may be null and is then skipped.
        /// </summary>
        public void AddChartItems(ChartPanelJson[] chartPanels, params IndicatorJson[] indicators)
        {
            if (chartPanels != null)
            {
                foreach (var chartPanelJson in chartPanels)
                {
                    CurrentChart.ChartPanels.NotNull().Add(chartPanelJson);
                }
            }

            if (indicators != null)
            {
                foreach (var indicatorJson in indicators)
                {
                    CurrentChart.Indicators.NotNull().Add(indicatorJson);
                }
            }
        }

        /// <summary>
        /// Searches main-panel indicators first; a hit is removed and returned without touching any
        /// panel, since the main panel is kept even when empty. Otherwise it searches all
        /// indicators, and after removing one it deletes that indicator's panel if no remaining
        /// indicator shares its PanelId. Example: panel "p2" holds A and B; removing A keeps p2,
        /// removing B afterwards removes p2 too. Returns null when no id matches.
        /// </summary>
        public IndicatorJson RemoveIndicator(string instanceId)
        {
            var chartIndicatorJson =
                MainPanelChartIndicators.FirstOrDefault(x => x.Data.NotNull().IndicatorId == instanceId);

            if (chartIndicatorJson != null)
            {
                CurrentChart.Indicators.NotNull().Remove(chartIndicatorJson);
                return chartIndicatorJson;
            }

            var indicator = CurrentChart.Indicators.NotNull()
                .FirstOrDefault(x => x.Data.NotNull().IndicatorId == instanceId);

            if (indicator != null)
            {
                CurrentChart.Indicators.NotNull().Remove(indicator);

                // Evaluated after the Remove, so the removed indicator itself does not keep its
                // panel alive.
                var panelIsEmpty = CurrentChart.Indicators.NotNull()
                    .All(x => x.Data.NotNull().PanelId != indicator.Data.NotNull().PanelId);
                if (panelIsEmpty)
                {
                    var chartPanelJson = CurrentChart.ChartPanels.NotNull().FirstOrDefault(x =>
                        x.PanelId == indicator.Data.NotNull().PanelId);
                    if (chartPanelJson != null)
                        CurrentChart.ChartPanels.NotNull().Remove(chartPanelJson);
                }
            }

            return indicator;
        }

        /// <summary>
        /// SingleOrDefault excludes the main panel, so it is never removed, and throws if two
        /// non-main panels share the id. Indicators whose PanelId equals groupId are removed
        /// whether or not a panel was found.
        /// </summary>
        public void RemovePanel(string groupId)
        {
            var chartPanelJson =
                CurrentChart.ChartPanels.NotNull().SingleOrDefault(x => x.IsMainChartPanel != true && x.PanelId == groupId);

            if (chartPanelJson != null)
                CurrentChart.ChartPanels.NotNull().Remove(chartPanelJson);

            // ToArray snapshots the matches before removing, because removing from the list while
            // it is being enumerated would throw.
            foreach (var indicatorDataJson in
                CurrentChart.Indicators.NotNull().Where(x => x.Data.NotNull().PanelId == groupId).ToArray())
                CurrentChart.Indicators.NotNull().Remove(indicatorDataJson);
        }

        /// <summary>
        /// A null groupId moves the indicator to the main panel. The indicator's old panel is left
        /// in place even if it becomes empty; RemoveEmptyPanels can clear it. Throws if two
        /// indicators share instanceId.
        /// </summary>
        public void MoveIndicatorToGroup(string instanceId, string groupId)
        {
            var chartIndicator =
                CurrentChart.Indicators.NotNull().SingleOrDefault(x => x.Data.NotNull().IndicatorId == instanceId);

            if (chartIndicator != null)
                chartIndicator.Data.NotNull().PanelId = groupId ?? MainChartPanel.PanelId;
        }


        /// <summary>
        /// Returns null when the indicator list itself is null, instead of going through NotNull
        /// like the mutating methods; throws if more than one indicator has the id.
        /// </summary>
        public IndicatorJson FindIndicator(string instanceId)
        {
            var indicators = CurrentChart.Indicators;

            if (indicators == null)
                return null;

            return indicators.SingleOrDefault(x => x.Data?.IndicatorId == instanceId);
        }

        /// <summary>
        /// Same null handling as FindIndicator; SingleOrDefault throws if panel ids are duplicated.
        /// </summary>
        public ChartPanelJson FindPanel(string groupId)
        {
            var chartPanels = CurrentChart.ChartPanels;

            if (chartPanels == null)
                return null;

            return chartPanels.SingleOrDefault(x => x.PanelId == groupId);
        }

        /// <summary>
        /// Removes every non-main panel that no indicator references, materialized with ToArray
        /// first so the panel list can be modified during the loop. Example: panels main, p2, p3
        /// with indicators only on main and p3 leaves main and p3.
        /// </summary>
        public void RemoveEmptyPanels()
        {
            foreach (var chartPanelJson in CurrentChart.ChartPanels.NotNull().Where(x =>
                x.IsMainChartPanel != true && !CurrentChart.Indicators.NotNull()
                    .Any(y => y.Data.NotNull().PanelId == x.PanelId)).ToArray())
                CurrentChart.ChartPanels.NotNull().Remove(chartPanelJson);
        }

        /// <summary>
        /// Only services that were actually created are disposed. The UI-thread indicator service
        /// is disposed through the UI dispatcher's ExecuteAsync, so its disposal is queued and may
        /// finish after this method returns; the others are disposed synchronously on the calling
        /// thread.
        /// </summary>
        public void Dispose()
        {
            _mainThreadIndicatorService?.Dispose();
            _uiThreadDispatcher.ExecuteAsync(() => { _uiThreadIndicatorService?.Dispose(); });
            _mainThreadDrawingRepository?.Dispose();
            _chartFramePeriodContext?.Dispose();
        }
    }
}
