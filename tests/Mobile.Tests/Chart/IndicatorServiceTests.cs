/*
 * Drives MainThreadIndicatorService against an in-memory chart. A DispatchProxy implements
 * IChartJsonContext by editing the test's ChartJson directly, and a recording dispatcher keeps
 * every message the service publishes. Each test starts with one main panel and no indicators and
 * adds indicators through Add. It then checks the chart JSON, the service's IndicatorGroups and
 * the IndicatorAddedMessages in the order they were sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.ViewModels.Chart.ChartDispatcher;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread;
using Mobile.ViewModels.Chart.Settings;
using Xunit;

namespace Mobile.Tests.Chart
{
    public class IndicatorServiceTests
    {
        /// <summary>Chart JSON context over one chart, with the members the service calls.</summary>
        public class JsonContext : DispatchProxy
        {
            public ChartJson Chart;

            /// <summary>
            /// First throws if no panel is marked main, so every chart given to this context needs
            /// one.
            /// </summary>
            private ChartPanelJson Main => Chart.ChartPanels.First(p => p.IsMainChartPanel == true);

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                switch (targetMethod.Name)
                {
                    case "get_MainChartPanel": return Main;
                    // A main panel without a Size reports 1 as its height percentage.
                    case "get_MainPanelHeightPercentage": return Main.Mobile.Size ?? 1m;
                    case "get_ChartPanels": return Chart.ChartPanels;
                    case "get_ChartIndicators": return Chart.Indicators;
                    // SingleOrDefault gives null for an unknown id and throws if two indicators
                    // share one.
                    case "FindIndicator": return Chart.Indicators.SingleOrDefault(i => i.Data.IndicatorId == (string)args[0]);
                    case "FindPanel": return Chart.ChartPanels.SingleOrDefault(p => p.PanelId == (string)args[0]);
                    case "AddChartItems":
                        // Null arrays count as empty, so the service may add panels without
                        // indicators or indicators without panels.
                        Chart.ChartPanels.AddRange((ChartPanelJson[])args[0] ?? Array.Empty<ChartPanelJson>());
                        Chart.Indicators.AddRange((IndicatorJson[])args[1] ?? Array.Empty<IndicatorJson>());
                        return null;
                    case "MoveIndicatorToGroup":
                        // Only the indicator's PanelId changes; the emptied panel stays until
                        // RemoveEmptyPanels runs. Single throws if the id is unknown.
                        Chart.Indicators.Single(i => i.Data.IndicatorId == (string)args[0]).Data.PanelId = (string)args[1];
                        return null;
                    case "RemoveEmptyPanels":
                        // A non-main panel goes once no indicator points at it; the main panel
                        // always stays, even when empty.
                        Chart.ChartPanels.RemoveAll(p => p.IsMainChartPanel != true && Chart.Indicators.All(i => i.Data.PanelId != p.PanelId));
                        return null;
                    // Every other member answers null.
                    default: return null;
                }
            }
        }

        /// <summary>
        /// Keeps published messages in order. Subscribe and ReceiveAllMessages do nothing, so no
        /// subscriber callback ever runs.
        /// </summary>
        public class Dispatcher : IChartMessageDispatcher
        {
            public readonly List<IToUIThreadMessage> Published = new List<IToUIThreadMessage>();
            public void Subscribe<TMessage>(Action<TMessage> callback) { }
            public void Publish(IToUIThreadMessage message) => Published.Add(message);
            public void ReceiveAllMessages() { }
        }

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from this one main panel
        /// of size 1 with no indicators.
        /// </summary>
        private readonly ChartJson _chart = new ChartJson
        {
            ChartPanels = new List<ChartPanelJson> { new ChartPanelJson { PanelId = "main", IsMainChartPanel = true, Order = 1, Mobile = new ChartPanelMobileJson { Size = 1 } } },
            Indicators = new List<IndicatorJson>()
        };
        private readonly Dispatcher _dispatcher = new Dispatcher();
        private readonly MainThreadIndicatorService _service;

        public IndicatorServiceTests()
        {
            var context = DispatchProxy.Create<IChartJsonContext, JsonContext>();
            ((JsonContext)(object)context).Chart = _chart;
            _service = new MainThreadIndicatorService(context, _dispatcher, new IndicatorRegistry(new MetadataProvider()), new DefaultIndicatorJsonFactory());
        }

        /// <summary>
        /// These are the first overlay and the first non-overlay entries of the static metadata
        /// list; First throws if either kind is missing.
        /// </summary>
        private static IndicatorMetadata Overlay => StaticIndicatorMetadata.Metadatas.First(m => m.IsOverlay);
        private static IndicatorMetadata Oscillator => StaticIndicatorMetadata.Metadatas.First(m => !m.IsOverlay);

        private string Add(IndicatorMetadata metadata)
        {
            _service.AddIndicator(metadata);
            // Relies on AddChartItems appending, so the last indicator is the one just added.
            return _chart.Indicators.Last().Data.IndicatorId;
        }

        [Fact]
        public void An_overlay_joins_the_main_panel_and_an_oscillator_gets_a_panel_of_its_own()
        {
            var overlay = Add(Overlay);
            var oscillator = Add(Oscillator);

            // Only the oscillator opens a second panel, so Single finds exactly that panel.
            var newPanel = _chart.ChartPanels.Single(p => p.IsMainChartPanel != true);
            Assert.Equal("main", _chart.Indicators.Single(i => i.Data.IndicatorId == overlay).Data.PanelId);
            Assert.Equal(newPanel.PanelId, _chart.Indicators.Single(i => i.Data.IndicatorId == oscillator).Data.PanelId);
            Assert.Equal(2, _service.IndicatorGroups.Count);
            var added = _dispatcher.Published.OfType<IndicatorAddedMessage>().ToArray();
            // An indicator added to the main panel publishes no group data; one that opened a
            // panel publishes that panel's id.
            Assert.Null(added[0].GroupData);
            Assert.Equal(newPanel.PanelId, added[1].GroupData.Id);
        }

        [Fact]
        public void A_moved_indicator_lands_after_its_target_and_its_emptied_panel_goes()
        {
            var first = Add(Overlay);
            var second = Add(Overlay);
            var moved = Add(Oscillator);

            // Moves the oscillator into the main panel right after first, so by SortOrder it sits
            // between the two overlays.
            _service.MoveToGroup(moved, "main", first);

            var main = _service.IndicatorGroups.Single();
            Assert.Equal(new[] { first, moved, second }, main.Indicators.OrderBy(i => i.SortOrder).Select(i => i.InstanceId));
            Assert.Equal("main", _chart.Indicators.Single(i => i.Data.IndicatorId == moved).Data.PanelId);
            // The move leaves the oscillator's old panel empty, so that panel is removed and only
            // main is left.
            Assert.Single(_chart.ChartPanels);
        }
    }
}
