/*
 * Fetches trading plant statuses from the server and exposes a ready flag tied to copy request
 * availability. The flag is recomputed at construction and on each status change of the
 * availability reader. Both query methods assert the main thread and throw when not ready.
 * GetPlantStatusAsync wraps a single plant id in a call to GetPlantStatusesAsync. That method
 * deduplicates the requested ids, sends one list request and turns the reply into a dictionary
 * keyed by plant id.
 */
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Server.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.PlantStatuses;

[Export(InstanceKind = InstanceKind.Scope, ScopeTag = "Copy", ExportedType = typeof(IPlantStatusRequestService))]
public class PlantStatusRequestService : ReadyStatusProviderBase, IPlantStatusRequestService
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PlantStatusRequestService));
    private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;
    private readonly Domain.CId.Authentication.ICIdCommunicator _cIdCommunicator;

    public PlantStatusRequestService(Domain.CId.Authentication.ICIdCommunicator cIdCommunicator,
        ICopyAvailableRequestsStatusReader availableRequestsStatusReader)
    {
        _cIdCommunicator = cIdCommunicator;
        _availableRequestsStatusReader = availableRequestsStatusReader;
        _availableRequestsStatusReader.StatusChanged += UpdateIsReady;
        UpdateIsReady();
    }

    public async Task<PlantStatus?> GetPlantStatusAsync(string plantId, IPublicCancellationToken cancellationToken)
    {
        ThreadAssert.IsMain();
        this.ThrowInvalidOperationExceptionIfNotReady(nameof(PlantStatusRequestService));

        var responsePlantState = await GetPlantStatusesAsync(cancellationToken, plantId);
        // A failed request and a plant missing from the reply both give null rather than an error.
        if (responsePlantState == null || !responsePlantState.ContainsKey(plantId))
        {
            return null;
        }

        return responsePlantState[plantId];
    }

    public async Task<Dictionary<string, PlantStatus>?> GetPlantStatusesAsync(IPublicCancellationToken cancellationToken,
        params string[] plantIds)
    {
        ThreadAssert.IsMain();
        this.ThrowInvalidOperationExceptionIfNotReady(nameof(PlantStatusRequestService));

        var request = new ProtoJMPlantStatusListReq();
        // Duplicate ids are dropped before sending; for example, ids "a", "a", "b" request only a
        // and b.
        var distinctPlantIds = plantIds.Distinct().ToList();
        request.PlantId.AddRange(distinctPlantIds);

        var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoJMPlantStatusListRes>(request, cancellationToken);
        if (!requestResult.Succeed)
        {
            return null;
        }

        var statuses = requestResult.Response.PlantStatus;
        // Reduces the reply to one status per plant id, since ToDictionary below throws on a
        // repeated key. When duplicates were present, the full id list is logged as a warning.
        var uniqueStatuses = statuses.DistinctByObsolete(status => status.PlantId).ToList();

        if (statuses.Count != uniqueStatuses.Count)
        {
            _logger.Warn($"Duplicated plantIds in response. '{string.Join(", ", statuses.Select(status => status.PlantId))}'");
        }

        return uniqueStatuses.ToDictionary(plantStatuses => plantStatuses.PlantId,
            plantStatuses => plantStatuses.PlantStatus.ToDomain());
    }

    private void UpdateIsReady()
    {
        // Ready when requests are available or only the copying count limit has been reached. Any
        // other status makes both queries throw.
        IsReady = _availableRequestsStatusReader.Status == AvailableStatus.Available ||
                  _availableRequestsStatusReader.Status == AvailableStatus.CopyingCountLimit;
    }

    public void Dispose()
    {
        _availableRequestsStatusReader.StatusChanged -= UpdateIsReady;
    }
}
