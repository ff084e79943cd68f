using System.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Repositories.Assets
{
    /// <summary>
    /// The assets the server knows, looked up by name or id once the repository is ready.
    /// </summary>
    public interface IAssetRepository : IReadyStatusProvider
    {
        IPromise<GetAssetPromiseResult> GetAssetByNameAsync(string assetName, CancellationToken cancellationToken = default);

        IPromise<GetAssetPromiseResult> GetAssetByIdAsync(long assetId, CancellationToken cancellationToken = default);

        bool Contains(IAsset asset);
    }

    public class GetAssetPromiseResult : PromiseResult
    {
        public GetAssetPromiseResult(bool succeed, IAsset asset) : base(succeed)
        {
            Asset = asset;
        }

        public IAsset Asset { get; }
    }
}
