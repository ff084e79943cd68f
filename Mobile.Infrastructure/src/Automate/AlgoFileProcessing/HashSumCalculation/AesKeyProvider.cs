/*
 * Fetches the user's algo AES key string from the server and exposes it as Key, with the ready
 * status marking when a fetch has finished. A fetch starts at construction, whenever the
 * communicator becomes ready, and after each login. All of these run through one singular async
 * operation that calls the async RequestKey overload. Dispose unsubscribes both events and
 * disposes that operation.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;

namespace Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation;

[Export(InstanceKind.Singleton, typeof(IAesKeyProvider))]
public class AesKeyProvider : ReadyStatusWrapper, IAesKeyProvider
{
    private readonly ICIdCommunicator _cIdCommunicator;
    private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
    private readonly ISingularAsyncOperation _requestKeyOperation;

    public AesKeyProvider(ISingularAsyncOperationFactory singularAsyncOperationFactory, ICIdCommunicator cIdCommunicator, ICIdLoggedInUserService cIdLoggedInUserService)
        : base()
    {
        _cIdCommunicator = cIdCommunicator;
        _cIdLoggedInUserService = cIdLoggedInUserService;
        // Stays false until a fetch completes; each login sets it back to false until the new
        // fetch finishes.
        IsReady = false;

        _cIdCommunicator.Ready += RequestKey;
        _cIdLoggedInUserService.LoggedIn += OnLoggedIn;

        _requestKeyOperation = singularAsyncOperationFactory.Create(nameof(_requestKeyOperation), RequestKey);
        RequestKey();
    }
    
    public string Key { get; private set; }

    private void OnLoggedIn(CIdLoggedInEventArgs obj)
    {
        IsReady = false;
        RequestKey();
    }

    private void RequestKey()
    {
        _requestKeyOperation.Start();
    }

    private async Task RequestKey(IPublicCancellationToken cancellationToken)
    {
        // Returns early when the communicator is not ready or no one is logged in, leaving IsReady
        // and Key unchanged until a later event retries.
        if (_cIdCommunicator.IsNotReady() || _cIdLoggedInUserService.LoggedInUser == null)
        {
            return;
        }

        // A 3-second timeout applies.
        var result = await _cIdCommunicator.SendRequestAsTaskWithTimeout<ProtoSLAlgoKeyRes>(new ProtoSLAlgoKeyReq(), 3.Seconds(), cancellationToken);
        // An unsuccessful result sets Key to null but still marks the provider ready, so readers
        // see "no key" rather than a pending state.
        Key = result.Succeed ? result.Response.Key : null;
        IsReady = true;
    }

    public override void Dispose()
    {
        _cIdCommunicator.Ready -= RequestKey;
        _cIdLoggedInUserService.LoggedIn -= OnLoggedIn;
        _requestKeyOperation.Dispose();
        base.Dispose();
    }
}
