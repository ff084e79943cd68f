/*
 * Builds the default chart state used when persisted chart data is empty or incomplete.
 * InitializeMemento seeds the chart-service memento, and the two Create methods each return a
 * fresh general-settings or chart-options object. InitializeMissingJsonSections ties them together
 * by filling only the ChartJson sections that are null, so sections already saved are kept as they
 * are. Chart options depend on the chart GUI settings section, which is awaited before it is read.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.GuiSettings.Model.ChartSettings;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.Infrastructure.Persistence
{
    [Export(InstanceKind.SingleInstance, typeof(IChartSettingsInitializer))]
    public class ChartSettingsInitializer : IChartSettingsInitializer
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IGuiSettings<ChartsSettingsSection> _chartGuiSettings;

        public ChartSettingsInitializer(IBuildConfiguration buildConfiguration, IGuiSettings<ChartsSettingsSection> chartGuiSettings)
        {
            _buildConfiguration = buildConfiguration;
            _chartGuiSettings = chartGuiSettings;
        }
        
        public void InitializeMemento(ChartSettingsServiceMemento chartSettingsServiceMemento)
        {
            // Plain assignment, so any flags already in Options are replaced and only ShowTargets
            // remains set.
            chartSettingsServiceMemento.Options = ChartOption.ShowTargets;
            chartSettingsServiceMemento.MagnetType = MagnetType.ChartType;
        }

        public GeneralSettingsJson CreateAndInitGeneralSettingsJson()
        {
            // The chart type is "AreaChart" when the build configuration asks for it and
            // "CandleStick" otherwise; the symbol starts empty and the period is H1.
            return new GeneralSettingsJson
            {
                Active = true,
                ChartType = _buildConfiguration.IsAreaChartSelectedByDefault ? "AreaChart" : "CandleStick",
                SymbolName = String.Empty,
                Period = "H1",
            };
        }

        public async Task<ChartOptionsJson> CreateAndInitChartOptionsJson(IPublicCancellationToken publicCancellationToken)
        {
            var chartOptionsJson = new ChartOptionsJson();
            // The section is read only after ReadyAsync completes, and the wait can be cancelled
            // through the token.
            await _chartGuiSettings.ReadyAsync(publicCancellationToken);
            var defaultChartSettings = _chartGuiSettings.Section.DefaultChartSettings;
            // With no stored defaults all ten flags are on; otherwise seven come from the stored
            // settings, while price alerts, targets and indicator titles stay on in both branches.
            if (defaultChartSettings == null)
            {
                chartOptionsJson.ShowAsk = true;
                chartOptionsJson.ShowBid = true;
                chartOptionsJson.ShowOrders = true;
                chartOptionsJson.ShowPositions = true;
                chartOptionsJson.ShowPriceAlerts = true;
                chartOptionsJson.ShowTargets = true;
                chartOptionsJson.ShowVolume = true;
                chartOptionsJson.ShowPeriodSeparators = true;
                chartOptionsJson.ShowGrid = true;
                chartOptionsJson.ShowIndicatorTitles = true;
            }
            else
            {
                chartOptionsJson.ShowAsk = defaultChartSettings.ShowAskPriceLine;
                chartOptionsJson.ShowBid = defaultChartSettings.ShowBidPriceLine;
                chartOptionsJson.ShowOrders = defaultChartSettings.ShowOrders;
                chartOptionsJson.ShowPositions = defaultChartSettings.ShowPositions;
                chartOptionsJson.ShowPriceAlerts = true;
                chartOptionsJson.ShowTargets = true;
                // The volume flag is taken from the tick-volume setting.
                chartOptionsJson.ShowVolume = defaultChartSettings.ShowTickVolume;
                chartOptionsJson.ShowPeriodSeparators = defaultChartSettings.ShowPeriodSeparators;
                chartOptionsJson.ShowGrid = defaultChartSettings.ShowGrid;
                chartOptionsJson.ShowIndicatorTitles = true;
            }
            return chartOptionsJson;
        }
        
        public async Task InitializeMissingJsonSections(ChartJson chartJson, IPublicCancellationToken publicCancellationToken)
        {
            const int defaultRelativeSize = 1;
            chartJson.GeneralSettings ??= CreateAndInitGeneralSettingsJson();
            // The right side of ??= runs only when the section is null, so the GUI settings wait
            // happens only when chart options are missing.
            chartJson.ChartOptions ??= await CreateAndInitChartOptionsJson(publicCancellationToken);
            chartJson.Indicators ??= new List<IndicatorJson>();
            // An existing list, even an empty one, is kept; a missing one becomes a single main
            // panel with order 1, a fresh GUID string as its id and a relative mobile size of 1.
            chartJson.ChartPanels ??= new List<ChartPanelJson>
            {
                new ChartPanelJson
                {
                    PanelId = Guid.NewGuid().ToString(),
                    Order = 1,
                    IsMainChartPanel = true,
                    Mobile = new ChartPanelMobileJson
                    {
                        Size = defaultRelativeSize,
                    }
                }
            };
            chartJson.Drawings ??= new List<DrawingBaseJson>();
        }
    }
}
