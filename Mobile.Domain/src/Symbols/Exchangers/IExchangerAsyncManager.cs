using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Creates (and caches) the exchanger that converts amounts from one asset to another.
    /// </summary>
    public interface IExchangerAsyncManager : IReadyStatusProvider
    {
        IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to);
    }
}
