/*
 * Builds a new chart document, uploads it and returns a model that refers to it by a freshly
 * generated id. CreateChartAsync waits until the upload service is ready, asks the JSON loader for
 * a new chart document, then sets its period default and symbol and replaces both theme color sets
 * and the collection layout before uploading it under the given workspace name. The id is
 * generated once and passed both to the upload and to the model factory, so the returned model
 * names the chart that was uploaded. Every await receives the same cancellation token.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Guid;
using Core.Tools.System;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Chart.Workspaces;
using Mobile.Domain.Extensions;

namespace Mobile.Infrastructure.Chart.Workspace
{
    [Export(InstanceKind.Singleton, typeof(IChartCreatorService))]
    public class ChartCreatorService : IChartCreatorService
    {
        private readonly IChartJsonLoader _chartJsonLoader;
        private readonly IFactory<string, IChartModel> _chartModelFactory;
        private readonly IChartUploadService _chartUploadService;
        private readonly IGuidService _guidService;

        public ChartCreatorService(IChartJsonLoader chartJsonLoader, IGuidService guidService,
            IFactory<string, IChartModel> chartModelFactory, IChartUploadService chartUploadService)
        {
            _chartJsonLoader = chartJsonLoader;
            _guidService = guidService;
            _chartModelFactory = chartModelFactory;
            _chartUploadService = chartUploadService;
        }

        /// <summary>
        /// If any awaited step throws, no model is created; Upload is awaited before the factory
        /// call, so a model is only returned after the Upload call has completed.
        /// </summary>
        public async Task<IChartModel> CreateChartAsync(string workspaceName, string symbolName, IPublicCancellationToken publicCancellationToken)
        {
            // Must come before the loader and upload calls; nothing else in the method runs until
            // the upload service reports ready.
            await _chartUploadService.ReadyAsync(publicCancellationToken);

            var chartJson = await _chartJsonLoader.CreateNewChart(publicCancellationToken);

            //fill the chart json with basic data
            chartJson.GeneralSettings.NotNull().Period = chartJson.GeneralSettings.NotNull().Period ?? "H1";
            // SymbolName is always overwritten, unlike Period above, which keeps any value the
            // loader supplied and falls back to "H1" only when it is null.
            chartJson.GeneralSettings.NotNull().SymbolName = symbolName;
            // The loader's colors are discarded: the dark and the light theme each get a new
            // object with every color set from the same FromArgbHex value.
            chartJson.ChartColors = new ChartColorsJson
            {
                DarkTheme = new ChartThemeColorsJson
                {
                    Background = Argb.FromArgbHex(0),
                    Foreground = Argb.FromArgbHex(0),
                    Grid = Argb.FromArgbHex(0),
                    PeriodSeparators = Argb.FromArgbHex(0),
                    ChartLine = Argb.FromArgbHex(0),
                    BullStroke = Argb.FromArgbHex(0),
                    BullFill = Argb.FromArgbHex(0),
                    BearStroke = Argb.FromArgbHex(0),
                    BearFill = Argb.FromArgbHex(0),
                    AskLine = Argb.FromArgbHex(0),
                    BidLine = Argb.FromArgbHex(0),
                    AreaChartFill = Argb.FromArgbHex(0),
                    Volume = Argb.FromArgbHex(0),
                    WinningDeal = Argb.FromArgbHex(0),
                    LoosingDeal = Argb.FromArgbHex(0),
                    Buy = Argb.FromArgbHex(0),
                    Sell = Argb.FromArgbHex(0),
                    Side = Argb.FromArgbHex(0),
                    Error = Argb.FromArgbHex(0),
                    HeikinAshiBullStroke = Argb.FromArgbHex(0),
                    HeikinAshiBullFill = Argb.FromArgbHex(0),
                    HeikinAshiBearStroke = Argb.FromArgbHex(0),
                    HeikinAshiBearFill = Argb.FromArgbHex(0)
                },
                LightTheme = new ChartThemeColorsJson
                {
                    Background = Argb.FromArgbHex(0),
                    Foreground = Argb.FromArgbHex(0),
                    Grid = Argb.FromArgbHex(0),
                    PeriodSeparators = Argb.FromArgbHex(0),
                    ChartLine = Argb.FromArgbHex(0),
                    BullStroke = Argb.FromArgbHex(0),
                    BullFill = Argb.FromArgbHex(0),
                    BearStroke = Argb.FromArgbHex(0),
                    BearFill = Argb.FromArgbHex(0),
                    AskLine = Argb.FromArgbHex(0),
                    BidLine = Argb.FromArgbHex(0),
                    AreaChartFill = Argb.FromArgbHex(0),
                    Volume = Argb.FromArgbHex(0),
                    WinningDeal = Argb.FromArgbHex(0),
                    LoosingDeal = Argb.FromArgbHex(0),
                    Buy = Argb.FromArgbHex(0),
                    Sell = Argb.FromArgbHex(0),
                    Side = Argb.FromArgbHex(0),
                    Error = Argb.FromArgbHex(0),
                    HeikinAshiBullStroke = Argb.FromArgbHex(0),
                    HeikinAshiBullFill = Argb.FromArgbHex(0),
                    HeikinAshiBearStroke = Argb.FromArgbHex(0),
                    HeikinAshiBearFill = Argb.FromArgbHex(0)
                }
            };
            // Any collection layout coming from the loader is replaced with these fixed values.
            chartJson.Collection = new GeneralCollectionJson
            {
                Order = 1,
                X = 1,
                Y = 1,
                Width = 1,
                Height = 1
            };

            // Generated after the document is filled, and reused for both the upload and the
            // returned model.
            var chartId = _guidService.CreateNewGuidString();

            //send the chart json by notification
            await _chartUploadService.Upload(chartJson, chartId, workspaceName, publicCancellationToken);

            //return the chart model
            return _chartModelFactory.Create(chartId);
        }
    }
}
