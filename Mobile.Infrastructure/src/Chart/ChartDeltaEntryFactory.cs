/*
 * Builds chart delta entries from the caller's type and data, stamping each entry with a fresh
 * GUID string as its id and with this app's client instance id.
 */
using Core.Tools.Guid;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Chart.Workspaces;

namespace Mobile.Infrastructure.Chart
{
    /// <summary>
    /// Each entry gets a new delta id and this app instance's client id.
    /// </summary>
    public class ChartDeltaEntryFactory : IChartDeltaEntryFactory
    {
        private readonly IClientInstanceIdProvider _clientInstanceIdProvider;
        private readonly IGuidService _guidService;

        public ChartDeltaEntryFactory(IClientInstanceIdProvider clientInstanceIdProvider, IGuidService guidService)
        {
            _clientInstanceIdProvider = clientInstanceIdProvider;
            _guidService = guidService;
        }

        public ChartDeltaEntry Create(ChartDeltaEntryType type, object data)
        {
            // A new GUID is taken on every call, so repeated calls with the same data still get
            // different ids.
            return new ChartDeltaEntry(type, _guidService.CreateNewGuidString(), _clientInstanceIdProvider.ClientInstanceId, data);
        }
    }
}
