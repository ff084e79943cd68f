namespace Mobile.Infrastructure.Server.Repositories.Assets
{
    using Domain.Application.Ready;
    using Domain.Assets.DepositAsset;

    /// <summary>
    /// The asset provider of the first asset to be used in the deposit action.
    /// </summary>
    public interface IManagedDepositAssetProvider : IDepositAssetProvider, IReadyStatusProviderExtended
    {
        /// <summary>
        /// Chooses which asset the inherited deposit asset provider reports.
        /// </summary>
        void SetDepositAssetId(long assetId);
    }
}
