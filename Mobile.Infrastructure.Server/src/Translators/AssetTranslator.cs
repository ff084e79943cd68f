/*
 * Translates a protobuf asset into the domain Asset, first building its AssetInfo from id, display
 * name and digit count. When the message carries no digits, a fallback count is used.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Symbol;

namespace Mobile.Infrastructure.Server.Translators;

[Export(typeof(IAssetTranslator), InstanceKind.PerDependency)]
public sealed class AssetTranslator : IAssetTranslator
{
  public IAsset ToDomain(ProtoAsset protoObject)
  {
    var assetInfo = CreateAssetInfo(protoObject);

    return new Asset(assetInfo, protoObject.Name, protoObject.CalendarAlias, protoObject.Description,
      protoObject.Type.ToDomain(), protoObject.DepositAsset, protoObject.Depositable, protoObject.Major);
  }

  private static AssetInfo CreateAssetInfo(ProtoAsset protoObject)
  {
    // The server's digit count is used only when ShouldSerializeDigits reports that Digits was set
    // on the message.
    if (protoObject.ShouldSerializeDigits())
    {
      return new AssetInfo(protoObject.AssetId, protoObject.DisplayName, protoObject.Digits);
    }

    return CreateFallbackAssetInfo(protoObject);
  }

  private static AssetInfo CreateFallbackAssetInfo(ProtoAsset protoObject)
  {
    // Fallback digits: an asset named exactly "JPY" gets 0, and every other name gets 2.
    return new AssetInfo(protoObject.AssetId, protoObject.DisplayName, protoObject.Name != "JPY" ? 2 : 0);
  }
}
