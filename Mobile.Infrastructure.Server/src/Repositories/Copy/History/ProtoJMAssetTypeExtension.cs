/*
 * Maps the server's asset type enum onto the domain AssetType, one value to its same-named
 * counterpart.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Repositories.Copy.History
{
    public static class ProtoJMAssetTypeExtension
    {
        /// <summary>
        /// Only the six listed values map; any other value throws ArgumentOutOfRangeException,
        /// which makes CopyDealTranslator.Translate fail for the whole deal.
        /// </summary>
        public static AssetType ToDomain(this ProtoJMAssetType protoAssetType)
        {
            return protoAssetType switch
            {
                ProtoJMAssetType.Unknown => AssetType.Unknown,
                ProtoJMAssetType.Currency => AssetType.Currency,
                ProtoJMAssetType.Commodity => AssetType.Commodity,
                ProtoJMAssetType.Shares => AssetType.Shares,
                ProtoJMAssetType.Indices => AssetType.Indices,
                ProtoJMAssetType.Cryptocurrency => AssetType.Cryptocurrency,
                _ => throw new ArgumentOutOfRangeException()
            };
        }
    }
}
