/*
 * Mutable troubleshooting record for one position. The profit and time fields stay null until the
 * matching recalculation or recalculation-needed event arrives, and DeferExchangerState is filled
 * each time a snapshot is taken.
 */
using System;
namespace Mobile.Infrastructure.Server.Troubleshooting;

public class PositionState
{
  public long Id { get; set; }

  public decimal? NetProfit { get; set; }

  public decimal? GrossProfit { get; set; }

  public string SymbolName { get; set; }

  public DateTime? LastRecalculatedTime { get; set; }

  public DateTime? LastRecalculationNeededTime { get; set; }

  public string DeferExchangerState { get; set; }
}
