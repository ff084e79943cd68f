using System;
using Core.Protobuf.Server.Common;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.Trendbars;

public static class TimeFrameConverterExtension
{
  /// <summary>
  /// Every case keeps its name except MN1, which becomes ProtoTimeframe.Mn. For example,
  /// TimeFrame.H6 yields ProtoTimeframe.H6, and any value outside the 26 listed throws.
  /// </summary>
  public static ProtoTimeframe ToProtoTimeframe(this TimeFrame timeFrame)
  {
    return timeFrame switch
    {
      TimeFrame.M1 => ProtoTimeframe.M1,
      TimeFrame.M2 => ProtoTimeframe.M2,
      TimeFrame.M3 => ProtoTimeframe.M3,
      TimeFrame.M4 => ProtoTimeframe.M4,
      TimeFrame.M5 => ProtoTimeframe.M5,
      TimeFrame.M6 => ProtoTimeframe.M6,
      TimeFrame.M7 => ProtoTimeframe.M7,
      TimeFrame.M8 => ProtoTimeframe.M8,
      TimeFrame.M9 => ProtoTimeframe.M9,
      TimeFrame.M10 => ProtoTimeframe.M10,
      TimeFrame.M15 => ProtoTimeframe.M15,
      TimeFrame.M20 => ProtoTimeframe.M20,
      TimeFrame.M45 => ProtoTimeframe.M45,
      TimeFrame.M30 => ProtoTimeframe.M30,
      TimeFrame.H1 => ProtoTimeframe.H1,
      TimeFrame.H2 => ProtoTimeframe.H2,
      TimeFrame.H3 => ProtoTimeframe.H3,
      TimeFrame.H4 => ProtoTimeframe.H4,
      TimeFrame.H6 => ProtoTimeframe.H6,
      TimeFrame.H8 => ProtoTimeframe.H8,
      TimeFrame.H12 => ProtoTimeframe.H12,
      TimeFrame.D1 => ProtoTimeframe.D1,
      TimeFrame.D2 => ProtoTimeframe.D2,
      TimeFrame.D3 => ProtoTimeframe.D3,
      TimeFrame.W1 => ProtoTimeframe.W1,
      TimeFrame.MN1 => ProtoTimeframe.Mn,
      _ => throw new ArgumentOutOfRangeException(nameof(timeFrame), timeFrame, null)
    };
  }

  /// <summary>
  /// Maps only M1 to M5, M10, M15, M30, H1, H4, H12, D1, W1 and Mn, with Mn becoming TimeFrame.MN1.
  /// Any other period throws with the value named in the message.
  /// </summary>
  public static TimeFrame ToDomainTimeFrame(this ProtoTrendbarPeriod prodTrendbarPeriod)
  {
    return prodTrendbarPeriod switch
    {
      ProtoTrendbarPeriod.M1 => TimeFrame.M1,
      ProtoTrendbarPeriod.M2 => TimeFrame.M2,
      ProtoTrendbarPeriod.M3 => TimeFrame.M3,
      ProtoTrendbarPeriod.M4 => TimeFrame.M4,
      ProtoTrendbarPeriod.M5 => TimeFrame.M5,
      ProtoTrendbarPeriod.M10 => TimeFrame.M10,
      ProtoTrendbarPeriod.M15 => TimeFrame.M15,
      ProtoTrendbarPeriod.M30 => TimeFrame.M30,
      ProtoTrendbarPeriod.H1 => TimeFrame.H1,
      ProtoTrendbarPeriod.H4 => TimeFrame.H4,
      ProtoTrendbarPeriod.H12 => TimeFrame.H12,
      ProtoTrendbarPeriod.D1 => TimeFrame.D1,
      ProtoTrendbarPeriod.W1 => TimeFrame.W1,
      ProtoTrendbarPeriod.Mn => TimeFrame.MN1,
      _ => throw new ArgumentOutOfRangeException(nameof(prodTrendbarPeriod), prodTrendbarPeriod,
        $"Unexpected value: {prodTrendbarPeriod}")
    };
  }
}
