/*
 * Exposes the known asset classes as repository items, together with a readiness status.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Symbols
{
    public interface IAssetClassRepository : IReadyStatusProvider
    {
        IRepositoryItems<IAssetClass> AssetClasses { get; }
    }
}
