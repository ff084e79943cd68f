/*
 * Translates a protobuf asset class into the domain AssetClass, stamping it with the server
 * session id read at the moment of translation.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Translators;

[Export(typeof(IAssetClassTranslator), InstanceKind.PerDependency)]
public class AssetClassTranslator : IAssetClassTranslator
{
  private readonly IServerSessionIdProvider _serverSessionIdProvider;

  public AssetClassTranslator(IServerSessionIdProvider serverSessionIdProvider)
  {
    _serverSessionIdProvider = serverSessionIdProvider;
  }

  public IAssetClass ToDomain(ProtoAssetClass protoObject)
  {
    // The checked cast throws OverflowException when SortingNumber does not fit in an int, instead
    // of wrapping. TradeInLots is taken from DefaultLots.
    return new AssetClass
    {
      Id = protoObject.Id, Name = protoObject.Name, SortingNumber = checked((int)protoObject.SortingNumber),
      TradeInLots = protoObject.DefaultLots, SessionId = _serverSessionIdProvider.SessionId
    };
  }
}
