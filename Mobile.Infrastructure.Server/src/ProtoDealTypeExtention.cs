/*
 * Converts the protobuf deal type to the domain DealType. Buy and Sell map directly, and any other
 * value goes to UnknownEnumHelper with DealType.Buy as the fallback.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Deals;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.Server;

public static class ProtoDealTypeExtention
{
  public static DealType ToDealType(this ProtoDealType positionSide) => positionSide switch
  {
    ProtoDealType.Buy => DealType.Buy,
    ProtoDealType.Sell => DealType.Sell,
    _ => UnknownEnumHelper.HandleUnknownEnumValue(positionSide, DealType.Buy, nameof(ProtoDealTypeExtention))
  };
}
