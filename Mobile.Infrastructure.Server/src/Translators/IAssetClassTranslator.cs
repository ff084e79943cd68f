/*
 * Contract for turning a server asset class message into a domain asset class.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IAssetClassTranslator
    {
        IAssetClass ToDomain(ProtoAssetClass protoObject);
    }
}
