/*
 * Builds a domain TrendBar from a protobuf trendbar. The open time comes from minutes since the
 * Unix epoch, the prices come from Low plus the deltas and the caller's close price, each rounded
 * to the given digits, and the last update time is set only when the message carries one.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.Trendbars.Translators;

[Export(typeof(IProtoTrendBarTranslator), InstanceKind.PerDependency)]
public sealed class ProtoTrendBarTranslator : IProtoTrendBarTranslator
{
  public TrendBar Translate(ProtoTrendbar protoTrendbar, int digits, ulong closePrice)
  {
    var utcOpenTimestamp = UnixTimeFormatHelper.GetDateTimeFromMinutes(protoTrendbar.UtcTimestampInMinutes);
    // Every price below starts from this converted Low. With digits 4, Low 1.2345 and DeltaOpen
    // 0.0012 give high = Round(1.2357, 4) = 1.2357.
    var low = protoTrendbar.Low.ToDoubleFromServerQuote();
    var open = Math.Round(low, digits);
    var high = Math.Round(low + protoTrendbar.DeltaOpen.ToDoubleFromServerQuote(), digits);
    var low1 = Math.Round(low + protoTrendbar.DeltaHigh.ToDoubleFromServerQuote(), digits);
    var shortLow = Math.Round(closePrice.ToDoubleFromServerQuote(), digits);
    // Arguments are passed in the order high, low1, open, shortLow, then Volume, as computed
    // above.
    var trendBar =
      TrendBarFactory.Create(utcOpenTimestamp, high, low1, open, shortLow, protoTrendbar.Volume);

    // Without this timestamp in the message, UtcLastUpdate keeps whatever TrendBarFactory.Create
    // set.
    if (protoTrendbar.ShouldSerializeUtcLastUpdateTimestamp())
    {
      trendBar.UtcLastUpdate = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoTrendbar.UtcLastUpdateTimestamp);
    }

    return trendBar;
  }
}
