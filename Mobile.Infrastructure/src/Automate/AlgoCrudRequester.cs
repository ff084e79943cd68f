/*
 * Builds create and update requests for algorithm files as protobuf messages and sends them
 * through a shared communicator. Both public methods fill a ProtoSLCrudAlgoReq with the AlgoFile's
 * data, metadata JSON, hash sum of the data without metadata, local title and protection flag.
 * They then hand it to one private method, which waits for the communicator to be ready before
 * sending. The class keeps no per-request state, so calls do not depend on one another.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Guid;
using Mobile.Domain.Automate;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Automate.AlgoFileProcessing;



namespace Mobile.Infrastructure.Automate;



[Export(typeof(IAlgoCrudRequester))]
public class AlgoCrudRequester : IAlgoCrudRequester
{
    /// <summary>
    /// The logger is static, so every instance writes to the same class logger.
    /// </summary>
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AlgoCrudRequester));
    /// <summary>
    /// This one communicator is used for both the readiness wait and the send.
    /// </summary>
    private readonly ICIdCommunicator _cIdCommunicator;
    private readonly IGuidService _guidService;



    public AlgoCrudRequester(ICIdCommunicator cIdCommunicator, IGuidService guidService)
    {
        _cIdCommunicator = cIdCommunicator;
        _guidService = guidService;
    }



    /// <summary>
    /// Builds a create request that uses algorithm id 0 and sends it through SendRequest.
    /// </summary>
    public async Task<RequestResult<ProtoSLCrudAlgoRes>> SendCreateRequestAsync(AlgoFile algoFile, IPublicCancellationToken cancellationToken)
    {
        _logger.Info($"Send create request for algo file: {algoFile.NameWithoutExtension}");

        // Title gets a fresh GUID string on every call, so creating the same file twice sends two
        // different titles while LocalTitle stays the file name.
        var request = new ProtoSLCrudAlgoReq
        {
            Operation = ProtoSLCrudOperation.CreateRequest,
            AlgoFile = algoFile.Data,
            Metadata = algoFile.MetadataJson,
            AlgoInfo = new ProtoSLUpdatableAlgoInfo
            {
                AlgorithmId = 0,
                Type = algoFile.Type.ToProto(),
                LocalTitle = algoFile.NameWithoutExtension,
                Title = _guidService.CreateNewGuidString(),
                WithSourceCode = false,
                HashSum = algoFile.DataWithoutMetadataHashSum,
                ProtectedForUser = algoFile.ProtectedForUser
            }
        };

        return await SendRequest(request, cancellationToken);
    }

    /// <summary>
    /// Unlike create, the type comes from the caller and no Title or WithSourceCode is set.
    /// </summary>
    public async Task<RequestResult<ProtoSLCrudAlgoRes>> SendUpdateRequestAsync(AlgoFile algoFile, long algoId, ProtoSLAlgoType algoType, IPublicCancellationToken cancellationToken)
    {
        _logger.Info($"Send update request for algo file: {algoFile.NameWithoutExtension}, algoId: {algoId}");
        // The same builder is passed to SendRequest, so update shares the same cancellation and
        // readiness handling as create.
        var request = new ProtoSLCrudAlgoReq
        {
            Operation = ProtoSLCrudOperation.UpdateRequest,
            AlgoFile = algoFile.Data,
            Metadata = algoFile.MetadataJson,
            AlgoInfo = new ProtoSLUpdatableAlgoInfo
            {
                AlgorithmId = algoId,
                Type = algoType,
                LocalTitle = algoFile.NameWithoutExtension,
                HashSum = algoFile.DataWithoutMetadataHashSum,
                ProtectedForUser = algoFile.ProtectedForUser
            }
        };
        
        
        return await SendRequest(request, cancellationToken);
    }



    /// <summary>
    /// Cancellation is checked before and after waiting for the connection, because waiting may
    /// take long; a cancelled call returns a failed result with an empty response instead of
    /// throwing.
    /// </summary>
    private async Task<RequestResult<ProtoSLCrudAlgoRes>> SendRequest(ProtoSLCrudAlgoReq request, IPublicCancellationToken cancellationToken)
    {
        if (cancellationToken.IsCanceled)
        {
            // Each call builds a new empty response, so a caller can read the response object
            // without a null check even on failure.
            return new RequestResult<ProtoSLCrudAlgoRes>(false, new ProtoSLCrudAlgoRes(), new Error("Canceled"));
        }

        // The token is passed on here too, so how cancellation behaves during the wait depends on
        // the communicator.
        await _cIdCommunicator.ReadyAsync(cancellationToken);
        
        if (cancellationToken.IsCanceled)
        {
            
            return new RequestResult<ProtoSLCrudAlgoRes>(false, new ProtoSLCrudAlgoRes(), new Error("Canceled"));
        }
        
        // Cancellation after this point and any send failure are reported by the communicator's
        // result, not by checks in this class.
        return await _cIdCommunicator.SendRequestAsTask<ProtoSLCrudAlgoRes>(request, cancellationToken);
    }
}
