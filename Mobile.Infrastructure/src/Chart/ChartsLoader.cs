/*
 * Fetches chart data from the server through the CId communicator: a workspace's metadata list, a
 * workspace's full chart list, or full charts by uuid. Each method waits for the communicator to
 * be ready, sends one protobuf request and translates each response entry into a domain object.
 * Null is returned when the token is cancelled before or after the request, or when the request
 * does not succeed. ChartRepository treats that null as the signal to fall back to local storage.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.Chart;
using Core.Protobuf.Social;

namespace Mobile.Infrastructure.Chart
{
    [ExportTo(typeof(IChartsLoader))]
    public class ChartsLoader : IChartsLoader
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IChartMetadataTranslator _chartMetadataTranslator;
        private readonly IFullChartTranslator _fullChartTranslator;


        public ChartsLoader(ICIdCommunicator cIdCommunicator, IChartMetadataTranslator chartMetadataTranslator, IFullChartTranslator fullChartTranslator)
        {
            _cIdCommunicator = cIdCommunicator;
            _chartMetadataTranslator = chartMetadataTranslator;
            _fullChartTranslator = fullChartTranslator;
        }

        public async Task<IReadOnlyCollection<IChartMetadata>> LoadMetadataListAsync(string workspaceName,
            IPublicCancellationToken cancellationToken)
        {
            // The token is checked after the wait, so a cancellation during the wait returns null
            // before any request is sent.
            await _cIdCommunicator.ReadyAsync(cancellationToken).HandleCancellation();

            if (cancellationToken.IsCanceled)
            {
                return null;
            }

            var request = new ProtoSLChartMetadataListReq
            {
                Workspace = workspaceName
            };

            // A second cancellation check follows, so a response that arrives after cancellation
            // is dropped.
            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoSLChartMetadataListRes>(request, cancellationToken)
                .HandleCancellation();

            if (cancellationToken.IsCanceled)
            {
                return null;
            }

            // Succeed != true catches both a null result and an explicit failure.
            if (requestResult?.Succeed != true)
            {
                return null;
            }

            // Each entry is translated on its own, including the Unix-millisecond timestamp
            // conversion.
            return requestResult.Response.Metadata.Select(i => _chartMetadataTranslator.Translate(i)).ToList();
        }

        public async Task<IReadOnlyCollection<IFullChart>> LoadFullListAsync(string workspaceName,
            IPublicCancellationToken cancellationToken)
        {
            await _cIdCommunicator.ReadyAsync(cancellationToken).HandleCancellation();

            if (cancellationToken.IsCanceled)
            {
                return null;
            }

            var request = new ProtoSLChartListReq
            {
                Workspace = workspaceName,
            };

            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoSLChartListRes>(request, cancellationToken)
                .HandleCancellation();

            if (cancellationToken.IsCanceled)
            {
                return null;
            }

            if (requestResult?.Succeed != true)
            {
                return null;
            }

            // Full charts carry both the chart JSON text and the metadata that AddDownloadedCharts
            // needs.
            return requestResult.Response.Chart.Select(i => _fullChartTranslator.Translate(i)).ToList();
        }

        public async Task<IReadOnlyCollection<IFullChart>> LoadByIdsListAsync(IEnumerable<string> ids,
            IPublicCancellationToken cancellationToken)
        {
            await _cIdCommunicator.ReadyAsync(cancellationToken).HandleCancellation();

            if (cancellationToken.IsCanceled)
            {
                return null;
            }

            // All ids go into one request; an empty sequence still sends a request with no uuids.
            var request = new ProtoSLChartByUuidReq();
            request.Uuid.AddRange(ids);

            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoSLChartByUuidRes>(request, cancellationToken)
                .HandleCancellation();

            if (cancellationToken.IsCanceled)
            {
                return null;
            }

            if (requestResult?.Succeed != true)
            {
                return null;
            }

            // Same translation as the full list, so ChartRepository handles both results in the
            // same way.
            return requestResult.Response.Chart.Select(i => _fullChartTranslator.Translate(i)).ToList();
        }
    }
}
