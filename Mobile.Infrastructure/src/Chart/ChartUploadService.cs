/*
 * Turns a ChartJson into one ProtoSLUpdateChartReq, sends it through the CId communicator and
 * returns the server's timestamp together with the deltas it rejected. The metadata carries the
 * chart and workspace ids, a false Shared flag, the server clock time and custom data holding the
 * symbol name and period. Each chart part is serialized into its own delta string, in a fixed
 * order. Collection, colors, indicators, drawings and cBots are skipped when null, while general
 * settings, chart options and panels are read through NotNull.
 */
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.JsonSerialization;
using Mobile.Domain.Time;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Chart
{
    /// <summary>
    /// Registered as IChartUploadService; the base ReadyStatusWrapper receives the same
    /// communicator and time service.
    /// </summary>
    [Export(typeof(IChartUploadService))]
    public class ChartUploadService : ReadyStatusWrapper, IChartUploadService
    {
        private readonly IChartDeltaEntryFactory _chartDeltaEntryFactory;
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IJsonSerializationService _jsonSerializationService;
        private readonly ITimeService _timeService;

        public ChartUploadService(IChartDeltaEntryFactory chartDeltaEntryFactory, IJsonSerializationService jsonSerializationService,
            ICIdCommunicator cIdCommunicator, ITimeService timeService)
            : base(cIdCommunicator, timeService)
        {
            _chartDeltaEntryFactory = chartDeltaEntryFactory;
            _jsonSerializationService = jsonSerializationService;
            _cIdCommunicator = cIdCommunicator;
            _timeService = timeService;
        }

        public async Task<ChartUploadResult> Upload(ChartJson chartJson, string chartId, string workspaceId, IPublicCancellationToken publicCancellationToken)
        {
            // Only the symbol name and period go into the custom data, which is stored as a
            // serialized JSON string.
            var customDataJson = new ChartCustomDataJson
            {
                SymbolName = chartJson.GeneralSettings.NotNull().SymbolName,
                Period = chartJson.GeneralSettings.NotNull().Period
            };

            var request = new ProtoSLUpdateChartReq
            {
                Metadata = new ProtoSLChartMetadata
                {
                    Uuid = chartId,
                    Workspace = workspaceId,
                    Shared = false,
                    UtcLastUpdateTimestamp = _timeService.ServerUtcNow.NotNull().GetTotalMillisecondsFrom1970(),
                    CustomData = _jsonSerializationService.Serialize(customDataJson)
                }
            };

            // Delta entries are built by the factory from a type tag and a part, then serialized;
            // general settings come first and chart options second, then the optional parts.
            request.Delta.Add(_jsonSerializationService.Serialize(_chartDeltaEntryFactory.Create(ChartDeltaEntryType.GeneralSettings, chartJson.GeneralSettings.NotNull())));
            request.Delta.Add(_jsonSerializationService.Serialize(_chartDeltaEntryFactory.Create(ChartDeltaEntryType.ChartOptions, chartJson.ChartOptions.NotNull())));

            if (chartJson.Collection != null)
                request.Delta.Add(_jsonSerializationService.Serialize(_chartDeltaEntryFactory.Create(ChartDeltaEntryType.Collection, chartJson.Collection)));

            if (chartJson.ChartColors != null)
                request.Delta.Add(_jsonSerializationService.Serialize(_chartDeltaEntryFactory.Create(ChartDeltaEntryType.ChartColors, chartJson.ChartColors)));

            // One delta per panel, so a chart with three panels adds three entries here.
            foreach (var panel in chartJson.ChartPanels.NotNull())
                request.Delta.Add(_jsonSerializationService.Serialize(_chartDeltaEntryFactory.Create(ChartDeltaEntryType.ChartPanel, panel)));

            if (chartJson.Indicators != null)
            {
                foreach (var indicator in chartJson.Indicators)
                    request.Delta.Add(_jsonSerializationService.Serialize(_chartDeltaEntryFactory.Create(ChartDeltaEntryType.Indicator, indicator)));
            }

            if (chartJson.Drawings != null)
            {
                foreach (var drawing in chartJson.Drawings)
                    request.Delta.Add(_jsonSerializationService.Serialize(_chartDeltaEntryFactory.Create(ChartDeltaEntryType.Drawing, drawing)));
            }

            if (chartJson.CBots != null)
            {
                foreach (var cBot in chartJson.CBots)
                    request.Delta.Add(_jsonSerializationService.Serialize(_chartDeltaEntryFactory.Create(ChartDeltaEntryType.CBot, cBot)));
            }

            // The caller's cancellation token is passed straight to the request.
            RequestResult<ProtoSLUpdateChartRes> response = await _cIdCommunicator.SendRequestAsTask<ProtoSLUpdateChartRes>(request, publicCancellationToken);

            // Any unsuccessful result becomes an InvalidOperationException, so callers get no
            // partial ChartUploadResult.
            if (!response.Succeed)
                throw new InvalidOperationException("Failed to upload chart");
            
            // The response timestamp is turned back into a DateTime from milliseconds, and the
            // rejected delta entries are copied into an array.
            return new ChartUploadResult(response.Response.UtcLastUpdateTimestamp.GetDateTimeFromMilliseconds(), response.Response.RejectedDelta.ToArray());
        }
    }
}
