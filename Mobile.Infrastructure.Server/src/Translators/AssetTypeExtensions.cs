/*
 * Maps the server's asset type enum onto the domain AssetType, with one case per kind the domain
 * knows.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Translators
{
    public static class AssetTypeExtensions
    {
        public static AssetType ToDomain(this ProtoAssetType assetType)
        {
            switch (assetType)
            {
                case ProtoAssetType.Currency:
                    return AssetType.Currency;
                case ProtoAssetType.Crypto:
                    return AssetType.Crypto;
                case ProtoAssetType.Commodity:
                    return AssetType.Commodity;
                case ProtoAssetType.Shares:
                    return AssetType.Shares;
                case ProtoAssetType.Indices:
                    return AssetType.Indices;
                // Any other value becomes Unknown instead of throwing, so a kind without a case
                // here still translates.
                default:
                    return AssetType.Unknown;
            }
        }
    }
}
